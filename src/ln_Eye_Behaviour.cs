using UnityEngine;

/// <summary>
/// Eases the eye's local position toward its start plus the last vector from ln_Eye_Controller.
/// </summary>
public class ln_Eye_Behaviour : MonoBehaviour
{
    Vector3 initialPosition;
    Vector3 targetPosition;
    public float eyeMoveSpeed;

    // Start is called before the first frame update
    void Start()
    {
        // Read in Start, after ln_Eye_Controller has parented the eye, so it is local to the
        // controller.
        initialPosition = transform.localPosition;
        targetPosition = initialPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Lerping by deltaTime times speed eases in and never quite reaches the target.
        transform.localPosition = Vector3.Lerp(transform.localPosition, targetPosition, Time.deltaTime * eyeMoveSpeed);
    }

    public void TriggerEyeMovement(Vector3 moveVector)
    {
        // Offsets are from the start, so the eye never wanders further than one vector away.
        targetPosition = initialPosition + moveVector;
    }
}
