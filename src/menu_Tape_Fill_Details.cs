/*
 * Colours a tape sprite and writes one label per game slot from the game database's names, adding
 * each slot's counter mark. The deck manager reads game_Counter and game_BuildLevelToLoad from the
 * tape in the deck.
 */
using UnityEngine;

public class menu_Tape_Fill_Details : MonoBehaviour
{
    private GameObject gameDatabaseObject;

    public GameObject tapeFill;
    public GameObject[] tapeLabels;
    public int tape_ID;
    public Color tape_Colour;

    public int[] game_BuildLevelToLoad;
    /// <summary>
    /// Counter values where each game starts; 999 marks an empty slot and lies beyond the 256 at
    /// which the deck counter stops.
    /// </summary>
    public int[] game_Counter;
    public bool[] game_IsAvailable;
    public bool[] game_IsSecret;

    // Start is called before the first frame update
    void Start()
    {
        gameDatabaseObject = GameObject.FindWithTag("GameDatabase");

        tapeFill.GetComponent<SpriteRenderer>().color = tape_Colour;

        // Loops over tapeLabels, so game_Counter, game_IsAvailable and game_BuildLevelToLoad need
        // at least as many entries.
        for (int i = 0; i < tapeLabels.Length; i++)
        {
            if (game_Counter[i] == 999 || game_IsAvailable[i] == false)
            {
                tapeLabels[i].GetComponent<TextMesh>().text = " ";
            }
            else
            {
                // Slot 0 puts its mark under the name, as in "Name\n(10)"; slot 1 keeps it on one
                // line, and slot 2 moves it to the next line with a leading space.
                if (i == 0) //Start sequence, move to second line
                {
                    tapeLabels[i].GetComponent<TextMesh>().text = gameDatabaseObject.GetComponent<Results_Scene_Manager>().game_Names[game_BuildLevelToLoad[i]] + string.Format("\n(" + game_Counter[i] + ")");
                }
                else if (i == 1)
                {
                    tapeLabels[i].GetComponent<TextMesh>().text = gameDatabaseObject.GetComponent<Results_Scene_Manager>().game_Names[game_BuildLevelToLoad[i]] + string.Format(" (" + game_Counter[i] + ")"); ;
                }
                else if (i == 2) //End sequence, move to second line
                {
                    tapeLabels[i].GetComponent<TextMesh>().text = gameDatabaseObject.GetComponent<Results_Scene_Manager>().game_Names[game_BuildLevelToLoad[i]] + string.Format("\n (" + game_Counter[i] + ")"); ;
                }
            }
        }
    }
}
