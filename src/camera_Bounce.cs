using UnityEngine;

/// <summary>
/// Kicks the camera's view in by a strength (orthographic size) and lets it settle back to its
/// original size over the bounce's duration.
/// </summary>
public class camera_Bounce : MonoBehaviour
{
    float cameraBounce_OriginalSize;
    float cameraBounce_Timer;
    float cameraBounce_Duration = 1f;
    float cameraBounce_Strength;

    // Start is called before the first frame update
    void Start()
    {
        cameraBounce_OriginalSize = GetComponent<Camera>().orthographicSize;
    }

    // Update is called once per frame
    void Update()
    {
        if (cameraBounce_Timer > 0)
        {
            // The timer goes from 1 to 0 over cameraBounce_Duration seconds.
            cameraBounce_Timer -= Time.deltaTime / cameraBounce_Duration;
            if (cameraBounce_Timer < 0)
            {
                cameraBounce_Timer = 0;
            }

            // A smaller ortho size zooms in; at a timer of 0 the camera is back to its own size.
            GetComponent<Camera>().orthographicSize = cameraBounce_OriginalSize - cameraBounce_Strength * cameraBounce_Timer;
        }
    }

    /// <summary>
    /// Starts the bounce again from full strength, even if one is already running.
    /// </summary>
    public void TriggerCameraBounce(float strength, float duration)
    {
        cameraBounce_Strength = strength;
        cameraBounce_Duration = duration;
        cameraBounce_Timer = 1;
    }
}
