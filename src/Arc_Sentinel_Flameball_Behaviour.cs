/*
 * A pooled projectile. Activate_Fireball places it at a shooter and turns its local up axis toward
 * a target, then Update moves it along that axis until its lifetime runs out. Touching an object
 * tagged Player plays the first free pooled impact effect and subtracts fireball_Attack_Damage
 * through the gameplay manager. It then returns the ball, and Reset_Fireball parks it at its
 * starting position, inactive.
 */
using UnityEngine;

public class Arc_Sentinel_Flameball_Behaviour : MonoBehaviour
{
    private GameObject managerObject;


    public bool isFireballActive;

    private Vector3 initialPosition;
    public float fireball_Speed;
    public float fireball_LifeTimer_Reset;
    private float fireball_LifeTimer_Current;
    public int fireball_Attack_Damage;


    private void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        // The starting position is the parking spot used by Reset_Fireball.
        initialPosition = this.gameObject.transform.position;

        fireball_LifeTimer_Current = fireball_LifeTimer_Reset;
    }

    private void Update()
    {
        if (isFireballActive)
        {
            // Vector3.up in Translate is relative to the ball itself, so it travels along the up
            // axis that Activate_Fireball aimed.
            transform.Translate(Vector3.up * fireball_Speed * Time.deltaTime);

            fireball_LifeTimer_Current = fireball_LifeTimer_Current - Time.deltaTime;
            if (fireball_LifeTimer_Current <= 0f)
            {
                Reset_Fireball();
            }
        }

        // The flip flicker runs every frame, even while the ball is parked.
        if (Random.Range(0, 2) == 0)
        {
            this.gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        else
        {
            this.gameObject.GetComponent<SpriteRenderer>().flipX = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameObject[] impactEffects_Array;
            impactEffects_Array = GameObject.FindGameObjectsWithTag("impacteffect");
            for (int i = 0; i < impactEffects_Array.Length; i++)
            {
                if (!impactEffects_Array[i].GetComponent<Arc_Impact_Effect_Behaviour>().isImpactEffectActive)
                {
                    impactEffects_Array[i].GetComponent<Arc_Impact_Effect_Behaviour>().Activate_ImpactEffect(this.transform.position);
                    break;
                }
            }

            // Damage is passed as a negative change, so damage 10 sends -10.
            managerObject.GetComponent<Arc_Gameplay_Manager>().UpdatePlayer_Health(-fireball_Attack_Damage);

            Reset_Fireball();
        }
    }

    public void Activate_Fireball(Vector3 spawnPosition, Vector3 targetPosition)
    {
        transform.position = spawnPosition;

        // Keeping forward on world z and setting up to the direction keeps the sprite in the 2D
        // plane, with its top facing the target.
        transform.rotation = Quaternion.LookRotation(Vector3.forward, targetPosition - transform.position);

        isFireballActive = true;
    }

    public void Reset_Fireball()
    {
        transform.position = initialPosition;

        // The lifetime is refilled so the next activation gets the full duration.
        fireball_LifeTimer_Current = fireball_LifeTimer_Reset;

        isFireballActive = false;
    }
}
