using UnityEngine;

/// <summary>
/// Pooled missile: sits at its pool spot until ln_Button_Firing activates it, flies along its local
/// right, and goes back to the pool past the right edge or when a wall deactivates it.
/// </summary>
public class ln_Missile_Behaviour : MonoBehaviour
{
    public bool missileStateActive;
    public float missileSpeed;

    Vector3 initialPosition;

    // Start is called before the first frame update
    void Start()
    {
        // The position ln_CreateWorld spawned it at becomes the pool slot it returns to.
        initialPosition = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (missileStateActive == true)
        {
            // Local right follows the ground's rotation, which ln_Button_Firing copies on firing.
            this.transform.Translate(Vector3.right * Time.deltaTime * missileSpeed);

            // Missiles that pass x = 12 miss every wall and go back to the pool.
            if (this.transform.position.x >= 12)
            {
                DeactivateMissile();
            }
        }
    }

    public void DeactivateMissile()
    {
        // Reset position and set back to inactive
        this.transform.position = initialPosition;
        missileStateActive = false;
    }
}
