/*
 * Drives a shield that waits at its scene position until Activate_Shield moves it onto the player
 * and parents it there. When an enemy or flameball enters its trigger, the enemy is sent 999 to
 * its health update or the flameball is reset, and then the shield is disabled. Disabling parents
 * a dissipation effect to the player, returns the shield to its start and clears the manager's
 * playerHasShield flag, so the cauldron can grant it again.
 */
using UnityEngine;

public class Arc_Shield_For_Player_Behaviour : MonoBehaviour
{
    private Vector3 initialPosition;
    private GameObject managerObject;
    private GameObject playerObject;

    private GameObject shieldDissipateEffectObject;
    public GameObject shieldDissipateEffectPrefab;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        playerObject = GameObject.FindWithTag("Player");

        initialPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Rescales every frame to a random value from 1.1 to 1.25 on x and y separately, which
        // makes the shield wobble.
        transform.localScale = new Vector3(Random.Range(1.1f, 1.25f), Random.Range(1.1f, 1.25f), 1.0f);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy" || collision.tag == "flameball")
        {
            if (collision.tag == "Enemy")
            {
                collision.GetComponent<Arc_Enemy_Attributes>().UpdateEnemyHealth(999);
            }

            if (collision.tag == "flameball")
            {
                collision.GetComponent<Arc_Sentinel_Flameball_Behaviour>().Reset_Fireball();
            }

            Disable_Shield();
        }
    }

    public void Activate_Shield()
    {
        this.gameObject.transform.position = playerObject.transform.position;
        this.gameObject.transform.parent = playerObject.transform;
    }

    public void Disable_Shield()
    {
        // Play dissipation effect
        shieldDissipateEffectObject = Instantiate(shieldDissipateEffectPrefab, transform.position, Quaternion.identity);
        shieldDissipateEffectObject.transform.parent = playerObject.transform;

        // The shield is unparented before it moves back, so it stops following the player.
        transform.parent = null;
        transform.position = initialPosition;

        // Turn off shield
        managerObject.GetComponent<Arc_Gameplay_Manager>().playerHasShield = false;
    }
}
