/*
 * Tracks which spell is selected, from number keys 0 to 9 or from icon clicks through
 * Spell_Choice, and drives the icon highlights in spell_Icon_Array. Spell IDs start at 1 and map
 * to icon index ID - 1, while 0 means no spell. It also passes cooldown restarts and post-level-up
 * unlock checks on to the icons.
 */
using UnityEngine;

public class Arc_Spell_Selector : MonoBehaviour
{
    /// <summary>
    /// Each spell manager compares its spell_ID with this to decide whether it may fire.
    /// </summary>
    public int spell_Selected;
    public GameObject[] spell_Icon_Array;


    void Start()
    {
        
    }

    void Update()
    {
        // keyCodes index equals the digit, so pressing 3 gives spell 3.
        for (int i = 0; i < keyCodes.Length; i++)
        {
            if (Input.GetKeyDown(keyCodes[i]))
            {
                int spell = i;

                Spell_Choice(spell);
                // Assigns the key index even when Spell_Choice rejected it, so keys 6 to 9 leave
                // spell_Selected at a value no spell manager will match, with no icon highlighted.
                spell_Selected = spell;
            }
        }
    }

    public void Spell_Choice(int spell_ID)     //spell circle / display
    {

        switch (spell_ID)
        {
            case 0:
                // Spell 0 clears every highlight and leaves nothing castable.
                Unselect_All_spells();
                spell_Selected = 0;
                break;


            case 1:
                Unselect_All_spells();
                spell_Selected = spell_ID;
                // Spell_Select lights the icon only when it is unlocked, but spell_Selected is set
                // either way.
                spell_Icon_Array[0].GetComponent<Arc_Spell_UI_Icon_Behaviour>().Spell_Select();
                break;

            case 2:
                Unselect_All_spells();
                spell_Selected = spell_ID;
                spell_Icon_Array[1].GetComponent<Arc_Spell_UI_Icon_Behaviour>().Spell_Select();
                break;

            case 3:
                Unselect_All_spells();
                spell_Selected = spell_ID;
                spell_Icon_Array[2].GetComponent<Arc_Spell_UI_Icon_Behaviour>().Spell_Select();
                break;

            case 4:
                Unselect_All_spells();
                spell_Selected = spell_ID;
                spell_Icon_Array[3].GetComponent<Arc_Spell_UI_Icon_Behaviour>().Spell_Select();
                break;

            case 5:
                Unselect_All_spells();
                spell_Selected = spell_ID;
                spell_Icon_Array[4].GetComponent<Arc_Spell_UI_Icon_Behaviour>().Spell_Select();
                break;

            default:
                // Clears the highlights without changing spell_Selected here.
                Unselect_All_spells();
                Debug.Log("not a spell");
                break;
        }
    }

    void Unselect_All_spells()
    {
        for (int i = 0; i < spell_Icon_Array.Length; i++)
        {
            spell_Icon_Array[i].GetComponent<Arc_Spell_UI_Icon_Behaviour>().Spell_Unselect();
        }
    }

    public void Trigger_Spell_Cooldown(int spellID, float cooldownTimer)
    {
        // Needs spellID from 1 to spell_Icon_Array.Length; ID 1 maps to icon 0, and anything
        // outside that range throws.
        spell_Icon_Array[spellID - 1].GetComponent<Arc_Spell_UI_Icon_Behaviour>().Spell_Trigger_Cooldown(cooldownTimer);
    }

    public void CheckAllSpellsForUnlockAfterLevelUp()
    {
        for (int i = 0; i < spell_Icon_Array.Length; i++)
        {
            spell_Icon_Array[i].GetComponent<Arc_Spell_UI_Icon_Behaviour>().UnlockSpell_Check();
        }
    }



    //key placement:
    private KeyCode[] keyCodes = new KeyCode[]
    {
        KeyCode.Alpha0, KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4, KeyCode.Alpha5, KeyCode.Alpha6, KeyCode.Alpha7, KeyCode.Alpha8, KeyCode.Alpha9,
    };
}
