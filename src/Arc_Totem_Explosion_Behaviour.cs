/*
 * A damage zone spawned by a totem. For explosion_LifeTimer seconds its trigger damages each
 * Enemy- or wall-tagged collider carrying Arc_Enemy_Attributes that enters it, then the
 * CircleCollider2D is switched off.
 */
using UnityEngine;

public class Arc_Totem_Explosion_Behaviour : MonoBehaviour
{
    public int explosion_Attack_Damage;
    public float explosion_LifeTimer;
    public bool isExplosionDangerous = true;

    void Start()
    {
        
    }

    void Update()
    {
        explosion_LifeTimer -= Time.deltaTime;
        if (explosion_LifeTimer <= 0)
        {
            // Disabling the collider stops further contacts; the object itself is not destroyed
            // here.
            this.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            isExplosionDangerous = false;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy" || collision.tag == "wall")
        {
            Arc_Enemy_Attributes enemyAttributes = collision.GetComponent<Arc_Enemy_Attributes>();
            if (enemyAttributes != null)
            {
                enemyAttributes.UpdateEnemyHealth(explosion_Attack_Damage);
            }
        }
    }
}
