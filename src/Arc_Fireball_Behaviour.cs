/*
 * A pooled projectile that flies along its local up axis once activated. It can optionally curve
 * toward the nearest active enemy after a delay, and it parks back at its start position when its
 * lifetime ends or it hits something. A spell manager fills in speed, damage, lifetime and the
 * explosive and homing flags around the call to Activate_Fireball. Reset_Fireball restores the
 * timers and the idle flag so the object can be reused, first spawning an explosion prefab when
 * explosive is set. Hit effects come from a pool of objects tagged impacteffect.
 */
using UnityEngine;

public class Arc_Fireball_Behaviour : MonoBehaviour
{
    [Header("Fireball")]
    public bool isFireballActive;
    private Vector3 initialPosition;
    public float fireball_Speed;
    public float fireball_LifeTimer_Reset;
    private float fireball_LifeTimer_Current;
    public int fireball_Attack_Damage;

    [Header("Explosive")]
    public bool isExplosive;
    GameObject fireball_ExplosionObject;
    public GameObject fireball_ExplosionPrefab;

    [Header("Homing")]
    public bool isHoming;
    float distanceFromBullet;
    GameObject closestEnemy;
    Vector3 closestEnemyPosition;
    Vector2 directionToTarget;
    public float startHomingActionTimer_Reset;
    float startHomingActionTimer_Current;
    public float homingRotationSpeed;


    /// <summary>
    /// A sentinel meaning no enemy has been found yet: the search accepts only enemies nearer than
    /// this, and resets it afterwards.
    /// </summary>
    private float closestEnemyDistance = 1000f;

    void Start()
    {
        initialPosition = transform.position;
        fireball_LifeTimer_Current = fireball_LifeTimer_Reset;

        startHomingActionTimer_Current = startHomingActionTimer_Reset;
    }

    void Update()
    {
        if(isFireballActive == true)
        {
            // Moves along local up, which Activate_Fireball points at the target, at
            // fireball_Speed world units per second.
            transform.Translate(Vector3.up * fireball_Speed * Time.deltaTime);

            //projectile reset after its lifetime
            fireball_LifeTimer_Current -= Time.deltaTime;
            if(fireball_LifeTimer_Current <= 0)
            {
                Reset_Fireball();
            }


            if(isHoming == true)
            {
                Fireball_HomingAction();
            }
        }

        //rand flipping of sprite
        int rand = Random.Range(0, 2);
        if(rand == 0)
        {
            this.gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        else
        {
            this.gameObject.GetComponent<SpriteRenderer>().flipX = true;
        }


    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any trigger but the player and the player's shield ends the fireball, but only Enemy and
        // wall hits spawn an impact effect and deal damage.
        if(collision.tag != "Player" && collision.tag != "shield")
        {
            if(collision.tag == "Enemy" || collision.tag == "wall")
            {
                Debug.Log("impact");
                // Takes the first idle impact effect in the tagged pool; if every one is busy, no
                // effect is shown but damage and reset still happen.
                GameObject[] impactEffectsArray = GameObject.FindGameObjectsWithTag("impacteffect");
                for (int i = 0; i < impactEffectsArray.Length; i++)
                {
                    if (impactEffectsArray[i].GetComponent<Arc_Impact_Effect_Behaviour>().isImpactEffectActive == false)
                    {
                        impactEffectsArray[i].GetComponent<Arc_Impact_Effect_Behaviour>().Activate_ImpactEffect(this.transform.position);
                        break;
                    }
                }

                // Only colliders carrying Arc_Enemy_Attributes take damage; other Enemy- or
                // wall-tagged hits just end the fireball.
                Arc_Enemy_Attributes enemyAttributes = collision.GetComponent<Arc_Enemy_Attributes>();
                if (enemyAttributes != null)
                {
                    enemyAttributes.UpdateEnemyHealth(fireball_Attack_Damage);
                }
            }
            Reset_Fireball();
        }
    }

    public void Activate_Fireball(Vector3 spawnPosition, Vector3 targetPosition, Quaternion rotationModifier)
    {
        transform.position = spawnPosition;
        // LookRotation with Vector3.forward as the forward axis turns local up toward the target
        // in the 2D plane, and rotationModifier then tilts it; for example, a 15° z rotation sends
        // the shot 15° off the aim line.
        transform.rotation = Quaternion.LookRotation(Vector3.forward, targetPosition - transform.position) * rotationModifier;
        isFireballActive = true;
    }

    public void Fireball_HomingAction()
    {
        // The start delay counts down first; homing begins only when it reaches zero, and it stays
        // there until Reset_Fireball restores it.
        if(startHomingActionTimer_Current > 0)
        {
            startHomingActionTimer_Current -= Time.deltaTime;

        }

        if(startHomingActionTimer_Current <= 0)
        {
            // Every object tagged Enemy is scanned each frame, and each must carry
            // Arc_Enemy_Attributes, or GetComponent returns null and the check throws.
            GameObject[] enemyArray = GameObject.FindGameObjectsWithTag("Enemy");

            for (int i = 0; i < enemyArray.Length; i++)
            {
                if (enemyArray[i].GetComponent<Arc_Enemy_Attributes>().isEnemyActive == true)
                {
                    distanceFromBullet = Vector3.Distance(enemyArray[i].transform.position, transform.position);
                    if (distanceFromBullet < closestEnemyDistance)
                    {
                        closestEnemy = enemyArray[i];
                        closestEnemyPosition = closestEnemy.transform.position;
                        closestEnemyDistance = distanceFromBullet;
                    }
                }
            }

            // Steers once a frame toward the nearest active enemy, if any was found.
            if (closestEnemyDistance < 1000f)
            {
                Quaternion targetRotation = Quaternion.LookRotation(Vector3.forward, closestEnemyPosition - gameObject.transform.position);
                // Lerping by deltaTime times homingRotationSpeed covers a fraction of the
                // remaining angle each frame, so turning slows as the heading nears the target.
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * (homingRotationSpeed));
            }

            // Restoring the sentinel makes the next frame's search start fresh, so an enemy found
            // earlier can't hide a farther one after it dies or moves.
            closestEnemyDistance = 1000f;
        }
    }

    public void Reset_Fireball()
    {
        if(isExplosive == true)
        {
            // The spawned explosion is not tracked further here; the field only holds the latest
            // one.
            fireball_ExplosionObject = Instantiate(fireball_ExplosionPrefab, transform.position, Quaternion.identity);
        }

        // Parking at the start position plus restoring both timers lets the spell manager's pool
        // reuse this object as if new.
        transform.position = initialPosition;
        fireball_LifeTimer_Current = fireball_LifeTimer_Reset;

        startHomingActionTimer_Current = startHomingActionTimer_Reset;

        isFireballActive = false;
    }
}
