using UnityEngine;

/// <summary>
/// While active, puts the camera at its starting position plus a random offset of up to
/// ±jitterScale_Position in x and y, every frame. The z is kept.
/// </summary>
public class camera_Jitter : MonoBehaviour
{
    Vector3 initialPosition;
    public bool isCameraJitterActive;
    public float jitterScale_Position;

    // Start is called before the first frame update
    void Start()
    {
        initialPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing moves while inactive, so another script can drive the camera then.
        if (isCameraJitterActive)
        {
            transform.position = initialPosition + new Vector3(Random.Range(-jitterScale_Position, jitterScale_Position), Random.Range(-jitterScale_Position, jitterScale_Position), 0);
        }
    }
}
