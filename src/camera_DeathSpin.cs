using UnityEngine;

/// <summary>
/// On death the camera drifts to a target position, spins and zooms with shake.
/// </summary>
public class camera_DeathSpin : MonoBehaviour
{
    bool isCameraDeathSpinActive;
    Vector3 targetCameraPosition;
    public float cameraMoveSpeed;

    float cameraShake_OriginalSize;
    public AnimationCurve cameraShake_Curve;
    float cameraShake_Timer;
    float cameraShake_Value;
    public float cameraShake_ZoomAmount;
    public float cameraShake_Modifier_Max;
    public float cameraShake_Duration;

    // Start is called before the first frame update
    void Start()
    {
        cameraShake_OriginalSize = Camera.main.orthographicSize;
    }

    // Update is called once per frame
    void Update()
    {
        if (isCameraDeathSpinActive)
        {
            transform.position = Vector3.Lerp(transform.position, targetCameraPosition, Time.deltaTime * cameraMoveSpeed);
            // The timer runs 0 to 1 over cameraShake_Duration and is never clamped, so the curve
            // is read past its end.
            cameraShake_Timer += Time.deltaTime / cameraShake_Duration;
            cameraShake_Value = cameraShake_Curve.Evaluate(cameraShake_Timer) * cameraShake_ZoomAmount;
            cameraShake_Value += Random.Range(-cameraShake_Modifier_Max, cameraShake_Modifier_Max);

            // A positive value shrinks the ortho size, which zooms in.
            Camera.main.orthographicSize = cameraShake_OriginalSize - cameraShake_Value;

            // The spin runs at 100 degrees per second, independent of frame rate.
            transform.Rotate(new Vector3(0, 0, 100 * Time.deltaTime));
        }
    }

    public void TriggerCameraDeathSpin(Vector3 targetPosition)
    {
        targetCameraPosition = targetPosition;
        // The z is fixed at -10 so the camera stays in front of the 2D scene.
        targetCameraPosition.z = -10;
        isCameraDeathSpinActive = true;
    }
}
