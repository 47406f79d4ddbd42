using UnityEngine;

/// <summary>
/// Eases the iris's local position within its eye toward its start plus the last vector from
/// ln_Eye_Controller.
/// </summary>
public class ln_Iris_Behaviour : MonoBehaviour
{
    Vector3 initialPosition;
    Vector3 targetPosition;
    public float irisMoveSpeed;

    // Start is called before the first frame update
    void Start()
    {
        // Read in Start, after ln_Eye_Controller has parented the iris to its eye.
        initialPosition = transform.localPosition;
        targetPosition = initialPosition;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, targetPosition, Time.deltaTime * irisMoveSpeed);
    }

    public void TriggerIrisMovement(Vector3 moveVector)
    {
        targetPosition = initialPosition + moveVector;
    }
}
