/*
 * While its enemy is active, flickers a flame sprite every frame and fires pooled flameballs at
 * the player on a fixed delay. The flicker flips the sprite at random and blends between two
 * colours. Firing takes the first inactive object tagged flameball, aims it from the sentinel to
 * the player and gives it this sentinel's damage. The delay restarts only when the gameplay
 * manager reports the player alive.
 */
using UnityEngine;

public class Arc_Sentinel_Behaviour : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject playerObject;


    [Header("Flame Flicker")]
    public GameObject flame_SpriteObject;
    public Color flame_Colour1;
    public Color flame_Colour2;
    private float flame_ColourValue;


    [Header("Fire at Player")]
    public float flamer_DelayTimer_Reset;
    /// <summary>
    /// Starts at zero, so a sentinel fires on its first active frame.
    /// </summary>
    private float flamer_DelayTimer_Current;
    private GameObject flame_Object;
    public GameObject flame_Prefab;
    public int flameball_Attack_Srength;



    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        playerObject = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.GetComponent<Arc_Enemy_Attributes>().isEnemyActive)
        {
            Flame_Flicker();

            // The timer does not tick on a firing frame. It only counts down between shots.
            if (flamer_DelayTimer_Current <= 0f)
            {
                FireAtPlayer();
            }
            else
            {
                flamer_DelayTimer_Current = flamer_DelayTimer_Current - Time.deltaTime;
            }            
        }
    }


    private void Flame_Flicker()
    {
        // Integer Random.Range(0, 2) returns 0 or 1, a coin flip each frame.
        if (Random.Range(0, 2) == 0)
        {
            flame_SpriteObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        else
        {
            flame_SpriteObject.GetComponent<SpriteRenderer>().flipX = true;
        }

        // A random value from 0 to 1 picks a point between the two colours. For example, 0.25 is
        // mostly flame_Colour1.
        flame_ColourValue = Random.value;
        Color newColour = Color.Lerp(flame_Colour1, flame_Colour2, flame_ColourValue);
        flame_SpriteObject.GetComponent<SpriteRenderer>().color = newColour;
    }

    private void FireAtPlayer()
    {
        // While the player is dead, the timer stays at or below zero, so this check repeats every
        // frame.
        if (managerObject.GetComponent<Arc_Gameplay_Manager>().isPlayerAlive)
        {
            GameObject[] flameballs_Array;
            flameballs_Array = GameObject.FindGameObjectsWithTag("flameball");
            for (int i = 0; i < flameballs_Array.Length; i++)
            {
                if (!flameballs_Array[i].GetComponent<Arc_Sentinel_Flameball_Behaviour>().isFireballActive)
                {
                    flameballs_Array[i].GetComponent<Arc_Sentinel_Flameball_Behaviour>().Activate_Fireball(this.transform.position, playerObject.transform.position);
                    // Damage is copied onto the ball, so a shared pooled ball carries the strength
                    // of whichever sentinel fired it.
                    flameballs_Array[i].GetComponent<Arc_Sentinel_Flameball_Behaviour>().fireball_Attack_Damage = flameball_Attack_Srength;
                    break;
                }
            }
            // The timer is refilled even when every flameball was busy, so that shot is lost.
            flamer_DelayTimer_Current = flamer_DelayTimer_Reset;
        }
    }
}
