/*
 * A one-second damage zone left where an air enemy dies. If the player touches it,
 * damageIfPlayerTouchesExplosion is subtracted from health through the gameplay manager and the
 * zone is removed.
 */
using UnityEngine;

public class SE_Enemy_DeathExplosion_Collision_Behaviour : MonoBehaviour
{
    private GameObject managerObject;

    private float collisionTimer = 1f;
    public int damageIfPlayerTouchesExplosion;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
    }

    // Update is called once per frame
    void Update()
    {
        collisionTimer -= Time.deltaTime;
        if(collisionTimer <= 0f)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            managerObject.GetComponent<SE_Gameplay_Manager>().Update_PlayerHealth(damageIfPlayerTouchesExplosion);
            Destroy(gameObject);
        }
    }
}
