using UnityEngine;

/// <summary>
/// Eases the iris's local position within its eye toward its start plus the last vector from
/// ln_Eye_Controller, as the eye itself moves.
/// </summary>
public class ln_Iris_Behaviour : ln_Eye_Behaviour
{
    public void TriggerIrisMovement(Vector3 moveVector)
    {
        TriggerEyeMovement(moveVector);
    }
}
