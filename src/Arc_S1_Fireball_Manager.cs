/*
 * Casts the fireball spell while the left mouse button is held. Each frame it counts its cooldown
 * toward zero and fires a fan of salvo_SpreadAmount fireballs from the pool when five conditions
 * hold: the player is alive, this spell is unlocked and selected, mana covers the cost, and the
 * cooldown is zero. Each shot takes an idle pooled fireball, aims it from the player toward the
 * mouse and copies this manager's damage, speed, lifetime and flags into it. It then charges mana,
 * restarts the cooldown and has Arc_Spell_Selector restart the icon's cooldown display. The
 * Managers, SpellManager and Player objects are found by tag in Start.
 */
using UnityEngine;

public class Arc_S1_Fireball_Manager : MonoBehaviour
{
    GameObject managerObject;
    GameObject spellManagerObject;
    GameObject playerObject;

    [Header("-Appearance-")]
    public int spell_ID;
    public Sprite spell_Icon_Background_Sprite;
    public Sprite spell_Icon_Foreground_Sprite;

    [Header("-General-")]
    public float fireball_Cooldown_Timer_Reset;
    float fireball_Cooldown_Timer_Current;    //determines time between fireball trigger spawns
    public int fireball_Mana_Cost;
    public int fireball_Attack_Strength;
    public float fireball_Attack_Speed;
    public float fireball_Life;

    [Header("-Salvo-")]
    public int salvo_SpreadAmount;
    public int salvo_SpreadAngle;
    float bullets_SpreadIncrements;

    [Header("-Extra-")]
    public bool isExplosive;
    public bool isHoming;


    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        spellManagerObject = GameObject.FindWithTag("SpellManager");
        playerObject = GameObject.FindWithTag("Player");

        fireball_Cooldown_Timer_Current = fireball_Cooldown_Timer_Reset;
        // Puts the spell on cooldown at scene start and shows that on its icon.
        spellManagerObject.GetComponent<Arc_Spell_Selector>().Trigger_Spell_Cooldown(spell_ID, fireball_Cooldown_Timer_Reset);
    }

    void Update()
    {
        //cooldown clamped between values 0-x
        if (fireball_Cooldown_Timer_Current > 0)
        {
            fireball_Cooldown_Timer_Current -= Time.deltaTime;
        }
        else
        {
            // Snapping to exactly 0 is what lets the == 0 spawn check pass; otherwise the timer
            // would stop at a small negative value.
            fireball_Cooldown_Timer_Current = 0.0f;
        }

        //spawning
        if (Input.GetMouseButton(0)
            && managerObject.GetComponent<Arc_Gameplay_Manager>().isPlayerAlive == true
            && this.gameObject.GetComponent<Arc_Spell_Activation>().isSpellActive == true
            && spell_ID == spellManagerObject.GetComponent<Arc_Spell_Selector>().spell_Selected
            && managerObject.GetComponent<Arc_Gameplay_Manager>().player_Mana_Current >= (-fireball_Mana_Cost)     //mana check
            && fireball_Cooldown_Timer_Current == 0)
        {
            //spell effect activation fires bullets, with potential for salvo :)
            int bulletsToSpawn = salvo_SpreadAmount;
            float maxBulletSpreadAngle = bulletsToSpawn > 1 ? salvo_SpreadAngle : 0;

            if (bulletsToSpawn > 1)
            {
                // For example, 5 shots over 60° give 15° steps; the offsets i*15 - 30 come out as
                // -30, -15, 0, 15 and 30. Zero shots fire nothing.
                bullets_SpreadIncrements = maxBulletSpreadAngle / (bulletsToSpawn - 1);
            }

            // With one shot the spread is 0, so it flies straight.
            for (int i = 0; i < bulletsToSpawn; i++)
            {
                // Each Trigger_Fireball charges mana and restarts the cooldown, but the loop does
                // not recheck them, so a whole salvo fires in one frame and costs one charge per
                // shot.
                Quaternion shotRotation = Quaternion.Euler(0, 0, ((i * bullets_SpreadIncrements) - (maxBulletSpreadAngle / 2)));
                Trigger_Fireball(transform.rotation * shotRotation);
            }
        }
    }

    void Trigger_Fireball(Quaternion shotRotation)
    {
        //mouse to world position pointing
        Vector3 mouseScreen = Input.mousePosition;
        // ScreenToWorldPoint needs a depth; z = 10 takes the point 10 units in front of the main
        // camera.
        mouseScreen.z = 10.0f;
        Vector3 mouseWorld = Camera.main.ScreenToWorldPoint(mouseScreen);

        GameObject[] fireballsArray = GameObject.FindGameObjectsWithTag("fireball");
        for(int i = 0; i < fireballsArray.Length; i++)
        {
            // First idle pooled fireball is used; if all are active, no shot fires and nothing is
            // charged.
            if(fireballsArray[i].GetComponent<Arc_Fireball_Behaviour>().isFireballActive == false)
            {
                fireballsArray[i].GetComponent<Arc_Fireball_Behaviour>().Activate_Fireball(playerObject.transform.position, mouseWorld, shotRotation);

                fireballsArray[i].GetComponent<Arc_Fireball_Behaviour>().fireball_Attack_Damage = fireball_Attack_Strength;
                fireballsArray[i].GetComponent<Arc_Fireball_Behaviour>().fireball_Speed = fireball_Attack_Speed;
                fireballsArray[i].GetComponent<Arc_Fireball_Behaviour>().fireball_LifeTimer_Reset = fireball_Life;

                fireballsArray[i].GetComponent<Arc_Fireball_Behaviour>().isExplosive = isExplosive;
                fireballsArray[i].GetComponent<Arc_Fireball_Behaviour>().isHoming = isHoming;

                // The spawn check compares mana with the negated cost, so a cost of -10 needs at
                // least 10 mana before this charge is applied.
                managerObject.GetComponent<Arc_Gameplay_Manager>().UpdatePlayer_Mana(fireball_Mana_Cost);
                fireball_Cooldown_Timer_Current = fireball_Cooldown_Timer_Reset;

                spellManagerObject.GetComponent<Arc_Spell_Selector>().Trigger_Spell_Cooldown(spell_ID, fireball_Cooldown_Timer_Reset);
                break;
            }
        }
    }
}
