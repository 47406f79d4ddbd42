using UnityEngine;

/// <summary>
/// Shakes the camera around the position it holds, by a magnitude that dies away over the shake's
/// duration.
/// </summary>
public class camera_ScreenShake : MonoBehaviour
{
    float cameraShake_Timer;
    float cameraShake_Duration = 1f;
    float cameraShake_Magnitude;
    Vector3 cameraShake_Offset;

    // Update is called once per frame
    void Update()
    {
        if (cameraShake_Timer > 0)
        {
            // The timer goes from 1 to 0 over cameraShake_Duration seconds.
            cameraShake_Timer -= Time.deltaTime / cameraShake_Duration;
            if (cameraShake_Timer < 0)
            {
                cameraShake_Timer = 0;
            }
            float cameraShake_Value = cameraShake_Timer * cameraShake_Magnitude;

            // Last frame's offset comes off first, so a camera that another script moves keeps
            // that movement. On the last step the offset is zero and the camera is left unshaken.
            transform.position -= cameraShake_Offset;
            cameraShake_Offset = new Vector3(Random.Range(-cameraShake_Value, cameraShake_Value), Random.Range(-cameraShake_Value, cameraShake_Value), 0);
            transform.position += cameraShake_Offset;
        }
    }

    /// <summary>
    /// Starts the shake again from full magnitude, even if one is already running.
    /// </summary>
    public void TriggerScreenShake(float duration, float magnitude)
    {
        cameraShake_Duration = duration;
        cameraShake_Magnitude = magnitude;
        cameraShake_Timer = 1;
    }
}
