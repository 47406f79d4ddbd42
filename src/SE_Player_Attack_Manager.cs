/*
 * Runs the player's two weapons each frame. Holding the left button fires pooled bullets at the
 * cursor on a reload interval, and each click of the right button fires a pooled rocket. Every
 * shot adds heat to that weapon's meter, and heat drains over time. A meter that reaches its
 * maximum locks that weapon out until its pause timer runs down, and the bar images are refilled
 * and recoloured to match. Firing and heat only change while SE_Gameplay_Manager on this same
 * object reports the player alive. Two one-time achievement reports also use this state: both
 * weapons locked at once, and a full minute without any overheat.
 */
using UnityEngine;

public class SE_Player_Attack_Manager : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject playerObject;
    private GameObject audioManagerObject;

    //Overheat Logic
    private bool bothWeaponsOverheated;
    /// <summary>
    /// Lets the no-overheat report go out only once; it is cleared right after the report is sent.
    /// </summary>
    private bool noWeaponsOverheated = true;
    /// <summary>
    /// Seconds since either weapon last overheated. It is zeroed whenever a meter hits its maximum
    /// and keeps counting even while the player is dead.
    /// </summary>
    private float noWeaponsOverheatTimer;

    [Header("LMB")]
    public GameObject LMB_Bar;
    /// <summary>
    /// While this is false the weapon can't fire and its pause timer counts down instead. An
    /// overheat sets it false, and the end of the pause sets it back to true.
    /// </summary>
    public bool is_LMBWeapon_Active;
    /// <summary>
    /// Seconds left before the next bullet may fire. It keeps counting down while the weapon is
    /// locked, so a shot can follow right after a lock-out ends.
    /// </summary>
    private float LMB_Bullet_Reload_Timer_Current;
    public float LMB_Bullet_Reload_Timer_Reset;
    /// <summary>
    /// Lock-out countdown. It is refilled from the Reset value at Start and each time it runs out,
    /// so every lock-out lasts the full Reset time.
    /// </summary>
    private float LMB_Pause_Firing_Timer_Current;
    public float LMB_Pause_Firing_Timer_Reset;

    /// <summary>
    /// Heat units added per bullet. With a Max of 100 and a Cost of 10, about ten quick shots lock
    /// the weapon, minus whatever drains in between.
    /// </summary>
    public float LMB_Weapon_Overheat_Cost;
    public float LMB_Weapon_Overheat_Current;
    public float LMB_Weapon_Overheat_Max;
    /// <summary>
    /// Seconds it takes to drain 100 heat units; see the cooldown step in Update.
    /// </summary>
    public float LMB_Weapon_Cooldown_Time;

    [Header("RMB")]
    public GameObject RMB_Bar;
    /// <summary>
    /// Same lock-out flag as the left weapon, driven by the RMB meter and its pause timer.
    /// </summary>
    public bool is_RMBWeapon_Active;
    private float RMB_Pause_Firing_Timer_Current;
    public float RMB_Pause_Firing_Timer_Reset;

    /// <summary>
    /// Heat per rocket. Rockets have no reload timer, so only this cost and the lock-out limit how
    /// often clicks can fire.
    /// </summary>
    public float RMB_Weapon_Overheat_Cost;
    public float RMB_Weapon_Overheat_Current;
    public float RMB_Weapon_Overheat_Max;
    public float RMB_Weapon_Cooldown_Time;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up once. If a tag is missing the field stays null, and later calls through it
        // throw.
        managerObject = GameObject.FindWithTag("Managers");
        playerObject = GameObject.FindWithTag("Player");
        audioManagerObject = GameObject.FindWithTag("AudioManager");

        //Start with no overheat for both weapons
        LMB_Weapon_Overheat_Current = 0.0f;
        RMB_Weapon_Overheat_Current = 0.0f;

        //Set timers
        LMB_Pause_Firing_Timer_Current = LMB_Pause_Firing_Timer_Reset;
        // Pause timers start full, so the first lock-out waits the whole Reset time.
        RMB_Pause_Firing_Timer_Current = RMB_Pause_Firing_Timer_Reset;
    }

    // Update is called once per frame
    void Update()
    {
        //Update UI elements
        Update_HUD(LMB_Weapon_Overheat_Current / LMB_Weapon_Overheat_Max, RMB_Weapon_Overheat_Current / RMB_Weapon_Overheat_Max);

        // The HUD refresh above runs before this check, so the bars keep updating after death.
        // Everything below it, heat drain included, stops while the player is dead.
        if (gameObject.GetComponent<SE_Gameplay_Manager>().isPlayerAlive == true)
        {
            //Reload bullet
            if (LMB_Bullet_Reload_Timer_Current > 0)
            {
                // Counts down toward the next allowed shot. Zero or below is the ready state.
                LMB_Bullet_Reload_Timer_Current -= Time.deltaTime;
            }

            // A locked weapon only waits out its pause timer, then re-enables itself and sets its
            // bar back to the idle colour.
            if (is_LMBWeapon_Active == false)
            {
                //If weapon is NOT active change to active while overheating pause timer not expired
                if (LMB_Pause_Firing_Timer_Current > 0)
                {
                    LMB_Pause_Firing_Timer_Current -= Time.deltaTime;
                }

                //Set weapon to active after pause timer expired
                if (LMB_Pause_Firing_Timer_Current <= 0)
                {
                    // Refill now, so the next lock-out starts from the full Reset time.
                    LMB_Pause_Firing_Timer_Current = LMB_Pause_Firing_Timer_Reset;
                    LMB_Bar.GetComponent<SE_Weapon_Cooldown_UI>().Weapon_Meter_Idle();
                    is_LMBWeapon_Active = true;
                }
            }
            else
            {
                //Fire bullet if bullet reload timer expired and mouse LMB is held down
                if ((LMB_Bullet_Reload_Timer_Current <= 0) && (Input.GetMouseButton(0)))
                {
                    // ScreenToWorldPoint treats z as the distance in front of the camera, so the
                    // aim point is the cursor projected 10 units out.
                    Vector3 mousePos = Input.mousePosition;
                    mousePos.z = 10f;
                    Vector3 targetPos = Camera.main.ScreenToWorldPoint(mousePos);

                    // Bullets come from a pool of pre-placed objects: the first one not in flight
                    // is launched and the loop stops. If all are in flight no bullet appears, but
                    // the sound and heat below still apply.
                    GameObject[] bulletObject = GameObject.FindGameObjectsWithTag("defenderBullet");
                    for (int i = 0; i < bulletObject.Length; i++)
                    {
                        if (bulletObject[i].GetComponent<SE_Player_Bullet_Behaviour>().isBulletActive == false)
                        {
                            bulletObject[i].GetComponent<SE_Player_Bullet_Behaviour>().ActivateBullet(playerObject.transform.position, targetPos);
                            break;
                        }
                    }

                    //SFX
                    audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipPlayerBulletFire, false, 1f);

                    //Add overheat cost
                    LMB_Weapon_Overheat_Current += LMB_Weapon_Overheat_Cost;
                    // Restarting the wait makes held fire shoot once per Reset seconds; a Reset of
                    // 0.2 gives five shots a second.
                    LMB_Bullet_Reload_Timer_Current = LMB_Bullet_Reload_Timer_Reset;
                }
            }

            //*********************************************
            //RMB Weapon
            if (is_RMBWeapon_Active == false)
            {
                //If weapon is NOT active change to active while overheating pause timer not expired
                if (RMB_Pause_Firing_Timer_Current > 0)
                {
                    RMB_Pause_Firing_Timer_Current -= Time.deltaTime;
                }

                //Set weapon to active after pause timer expired
                if (RMB_Pause_Firing_Timer_Current <= 0)
                {
                    RMB_Pause_Firing_Timer_Current = RMB_Pause_Firing_Timer_Reset;
                    RMB_Bar.GetComponent<SE_Weapon_Cooldown_UI>().Weapon_Meter_Idle();
                    is_RMBWeapon_Active = true;
                }
            }
            else
            {
                //Fire rocket if mouse RMB is pressed down
                if (Input.GetMouseButtonDown(1))
                {
                    // GetMouseButtonDown is true only on the frame the button goes down, so a
                    // rocket fires once per press. Aiming works as for bullets.
                    Vector3 mousePos = Input.mousePosition;
                    mousePos.z = 10f;
                    Vector3 targetPos = Camera.main.ScreenToWorldPoint(mousePos);

                    // Same first-free pool search as for bullets, over objects tagged missile.
                    GameObject[] rocketObject = GameObject.FindGameObjectsWithTag("missile");
                    for (int i = 0; i < rocketObject.Length; i++)
                    {
                        if (rocketObject[i].GetComponent<SE_Player_Rocket_Behaviour>().isRocketActive == false)
                        {
                            rocketObject[i].GetComponent<SE_Player_Rocket_Behaviour>().ActivateRocket(playerObject.transform.position, targetPos);
                            break;
                        }
                    }

                    //SFX
                    audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipPlayerRocketFire, false, 1f);

                    //Add overheat cost
                    RMB_Weapon_Overheat_Current += RMB_Weapon_Overheat_Cost;
                }

            }


            //*********************************************

            //LMB overheat cooldown
            if (LMB_Weapon_Overheat_Current > 0f)
            {
                // Drains 100 heat units every Cooldown_Time seconds. With Cooldown_Time 50, each
                // second removes 100 / 50 = 2 units.
                LMB_Weapon_Overheat_Current -= Time.deltaTime / (LMB_Weapon_Cooldown_Time / 100f);
            }
            // Reaching the maximum clamps the meter, turns the bar to the overheated colour,
            // restarts the no-overheat timer and locks the weapon. The next frame's drain pulls
            // the meter back under the limit.
            if (LMB_Weapon_Overheat_Current >= LMB_Weapon_Overheat_Max)
            {
                LMB_Weapon_Overheat_Current = LMB_Weapon_Overheat_Max;
                LMB_Bar.GetComponent<SE_Weapon_Cooldown_UI>().Weapon_Meter_Overheat();

                noWeaponsOverheatTimer = 0.0f;
                is_LMBWeapon_Active = false;
                
            }

            //RMB overheat cooldown
            if (RMB_Weapon_Overheat_Current > 0f)
            {
                RMB_Weapon_Overheat_Current -= Time.deltaTime / (RMB_Weapon_Cooldown_Time / 100f); ;
            }
            // Same overheat handling for the rocket meter.
            if (RMB_Weapon_Overheat_Current >= RMB_Weapon_Overheat_Max)
            {
                RMB_Weapon_Overheat_Current = RMB_Weapon_Overheat_Max;
                RMB_Bar.GetComponent<SE_Weapon_Cooldown_UI>().Weapon_Meter_Overheat();

                noWeaponsOverheatTimer = 0.0f;
                is_RMBWeapon_Active = false;
            }
        }

        //Check if both weapons is overheated
        if ((bothWeaponsOverheated == false) && (is_LMBWeapon_Active == false) && (is_RMBWeapon_Active == false))
        {
            //Check if steam manager exist
            if (GameObject.FindWithTag("SteamManager") != null)
            {
                // Sent only when an object tagged SteamManager exists. Both weapons being locked
                // at the same moment triggers it, and the flag set below keeps it to one report,
                // since this class never clears the flag.
                managerObject.GetComponent<achievement_Manager>().Update_Achievements(43);
            }

            bothWeaponsOverheated = true;
        }


        //Handle no overheat achievement
        noWeaponsOverheatTimer += Time.deltaTime;
        // Once more than 60 seconds pass without either weapon overheating, the report goes out
        // once. An overheat before then zeroes the timer and starts the minute over.
        if ((noWeaponsOverheatTimer > 60f) && (noWeaponsOverheated == true))
        {
            //Check if steam manager exist
            if (GameObject.FindWithTag("SteamManager") != null)
            {
                managerObject.GetComponent<achievement_Manager>().Update_Achievements(44);
            }

            noWeaponsOverheated = false;
        }
    }

    /// <summary>
    /// Sets each bar's Image fill to heat divided by max, so 30 of 100 heat shows a 0.3 fill. Both
    /// Max values need to be non-zero.
    /// </summary>
    private void Update_HUD(float LMB_FillAmount, float RMB_FillAmount)
    {
        LMB_Bar.GetComponent<UnityEngine.UI.Image>().fillAmount = LMB_FillAmount;
        RMB_Bar.GetComponent<UnityEngine.UI.Image>().fillAmount = RMB_FillAmount;
    }



}
