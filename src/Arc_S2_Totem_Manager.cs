/*
 * Places a totem at the player's position while the left mouse button is held. This needs the
 * player alive, the spell unlocked and selected, mana covering the cost and the cooldown at zero.
 * Placement takes the first idle object tagged totem, copies damage and lifetime into it, charges
 * mana, and restarts both this cooldown and the selector's icon display.
 */
using UnityEngine;

public class Arc_S2_Totem_Manager : MonoBehaviour
{
    GameObject managerObject;
    GameObject spellManagerObject;
    GameObject playerObject;

    [Header("Appearance")]
    public int spell_ID;
    public Sprite spell_Icon_Background_Sprite;
    public Sprite spell_Icon_Foreground_Sprite;

    [Header("-General-")]
    public float totem_Cooldown_Timer_Reset;
    float totem_Cooldown_Timer_Current;    //determines time between totem trigger spawns
    public int totem_Mana_Cost;
    public int totem_Attack_Strength;
    public float totem_Life;


    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        spellManagerObject = GameObject.FindWithTag("SpellManager");
        playerObject = GameObject.FindWithTag("Player");

        totem_Cooldown_Timer_Current = totem_Cooldown_Timer_Reset;
        // Starts the spell on cooldown at scene start and shows that on its icon.
        spellManagerObject.GetComponent<Arc_Spell_Selector>().Trigger_Spell_Cooldown(spell_ID, totem_Cooldown_Timer_Reset);
    }

    void Update()
    {
        //cooldown clamped between values 0-x
        if (totem_Cooldown_Timer_Current > 0)
        {
            totem_Cooldown_Timer_Current -= Time.deltaTime;
        }
        else
        {
            // Snapping to exactly 0 lets the == 0 spawn check pass instead of stopping at a small
            // negative value.
            totem_Cooldown_Timer_Current = 0.0f;
        }

        //spawning
        if (Input.GetMouseButton(0)
            && managerObject.GetComponent<Arc_Gameplay_Manager>().isPlayerAlive == true
            && this.gameObject.GetComponent<Arc_Spell_Activation>().isSpellActive == true
            && spell_ID == spellManagerObject.GetComponent<Arc_Spell_Selector>().spell_Selected
            && managerObject.GetComponent<Arc_Gameplay_Manager>().player_Mana_Current >= (-totem_Mana_Cost)     //mana check
            && totem_Cooldown_Timer_Current == 0)
        {
            //spell effect activation places a totem
            Trigger_Totem();
        }
    }

    void Trigger_Totem()
    {
        GameObject[] totemsArray = GameObject.FindGameObjectsWithTag("totem");
        for (int i = 0; i < totemsArray.Length; i++)
        {
            // First idle totem is used; with none free, nothing is placed or spent.
            if (totemsArray[i].GetComponent<Arc_Totem_Behaviour>().isTotemActive == false)
            {
                // The totem goes at the player's position, not at the mouse.
                totemsArray[i].GetComponent<Arc_Totem_Behaviour>().Activate_Totem(playerObject.transform.position);

                totemsArray[i].GetComponent<Arc_Totem_Behaviour>().totem_Attack_Damage = totem_Attack_Strength;
                // Arc_Totem_Behaviour divides its fuse step by this value, so it sets how many
                // seconds pass before the totem explodes on its own.
                totemsArray[i].GetComponent<Arc_Totem_Behaviour>().totem_LifeTimer_Reset = totem_Life;

                // The spawn check compares mana with the negated cost, so a cost of -10 needs 10
                // mana before this charge.
                managerObject.GetComponent<Arc_Gameplay_Manager>().UpdatePlayer_Mana(totem_Mana_Cost);
                totem_Cooldown_Timer_Current = totem_Cooldown_Timer_Reset;

                spellManagerObject.GetComponent<Arc_Spell_Selector>().Trigger_Spell_Cooldown(spell_ID, totem_Cooldown_Timer_Reset);
                break;
            }
        }
    }
}
