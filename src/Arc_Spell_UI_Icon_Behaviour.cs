/*
 * Drives one spell's UI icon: its number label, the selection highlight through frame and
 * foreground alpha, a radial cooldown fill, and unlocking once the player's XP level reaches
 * spell_LevelUnlock. Clicks go through Spell_Icon_Down to the selector, and cooldown restarts
 * arrive through Spell_Trigger_Cooldown. UnlockSpell_Check, run after level-ups, also switches on
 * the linked spell manager's Arc_Spell_Activation. Locked icons skip the cooldown display.
 */
using UnityEngine;
using UnityEngine.UI;

public class Arc_Spell_UI_Icon_Behaviour : MonoBehaviour
{
    GameObject managerObject;
    GameObject spellManagerObject;
    /// <summary>
    /// The spell manager whose Arc_Spell_Activation is switched on at unlock.
    /// </summary>
    public GameObject connectedSpellManagerObject;

    public int spell_ID;
    public bool isSpellActive;
    public int spell_LevelUnlock;

    public GameObject spell_NumberText;
    public GameObject spell_Icon_Frame_Object;
    public GameObject spell_Icon_Foreground_Object;
    float spell_Cooldown_Timer_Current;
    // Starts at 1 so an icon unlocked before any cooldown shows full rather than 0/0.
    float spell_Cooldown_Timer_Reset = 1;

    public Sprite spell_Icon_Background_Sprite;
    public Sprite spell_Icon_Foreground_Sprite;

    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        spellManagerObject = GameObject.FindWithTag("SpellManager");

        spell_NumberText.GetComponent<Text>().text = spell_ID.ToString();

        // Icons start with no highlight until a selection lights one.
        Spell_Unselect();

    }

    void Update()
    {
        if(isSpellActive == true)
        {
            //circular banner countdown timer
            if (spell_Cooldown_Timer_Current > 0)
            {
                spell_Cooldown_Timer_Current -= Time.deltaTime;
            }
            // Clamping at 0 keeps the fill from passing 1 when the last frame overshoots.
            if (spell_Cooldown_Timer_Current < 0)
            {
                spell_Cooldown_Timer_Current = 0;
            }

            // Fill is the fraction of the cooldown elapsed, e.g. 0.5 seconds left of 2 gives 1 -
            // 0.25 = 0.75.
            this.gameObject.GetComponent<Image>().fillAmount = (1 - (spell_Cooldown_Timer_Current / spell_Cooldown_Timer_Reset));  //corresponds directly with cooldown timers
            spell_Icon_Foreground_Object.GetComponent<Image>().fillAmount = (1 - (spell_Cooldown_Timer_Current / spell_Cooldown_Timer_Reset));
        }
    }

    public void Spell_Icon_Down()
    {
        // Routing through the selector clears the other highlights and sets spell_Selected, the
        // same as a number key.
        spellManagerObject.GetComponent<Arc_Spell_Selector>().Spell_Choice(spell_ID);
    }

    public void Spell_Trigger_Cooldown(float cooldownReset)
    {
        // Setting both restarts the fill at 0 and makes the fill scale with this spell's own
        // cooldown length.
        spell_Cooldown_Timer_Reset = cooldownReset;
        spell_Cooldown_Timer_Current = cooldownReset;
    }

    public void Spell_Select()
    {
        // Locked icons stay unhighlighted even when selected.
        if (isSpellActive == true)
        {
            Color color_Frame = spell_Icon_Frame_Object.GetComponent<Image>().color;
            color_Frame.a = 1;
            spell_Icon_Frame_Object.GetComponent<Image>().color = color_Frame;

            Color color_Foreground = spell_Icon_Foreground_Object.GetComponent<Image>().color;
            color_Foreground.a = 1;
            spell_Icon_Foreground_Object.GetComponent<Image>().color = color_Foreground;
        }
    }

    public void Spell_Unselect()
    {
        Color color_Frame = spell_Icon_Frame_Object.GetComponent<Image>().color;
        color_Frame.a = 0;
        spell_Icon_Frame_Object.GetComponent<Image>().color = color_Frame;

        Color color_Foreground = spell_Icon_Foreground_Object.GetComponent<Image>().color;
        color_Foreground.a = 0;
        spell_Icon_Foreground_Object.GetComponent<Image>().color = color_Foreground;
    }

    public void UnlockSpell_Check()
    {
        // Using >= means spell_LevelUnlock 3 unlocks on reaching level 3, and repeating the check
        // on later level-ups just repeats the same assignments.
        if(managerObject.GetComponent<Arc_Gameplay_Manager>().player_XP_Level >= spell_LevelUnlock)
        {
            spell_NumberText.GetComponent<Text>().enabled = true;

            spell_Icon_Foreground_Object.GetComponent<Image>().sprite = spell_Icon_Foreground_Sprite;
            this.gameObject.GetComponent<Image>().sprite = spell_Icon_Background_Sprite;

            connectedSpellManagerObject.GetComponent<Arc_Spell_Activation>().isSpellActive = true;
            isSpellActive = true;
        }
    }

}
