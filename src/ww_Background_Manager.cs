/*
 * Picks a random colour set from the ww_World_Database on the Managers-tagged object and applies
 * it across the scene. It colours the UI text, background and foreground sprites, camera
 * background, finish line, player sprite and trail, obstacles, obstacle spawn effects and bonuses.
 * It runs at Start and again whenever the finish line calls Change_Game_Colours. The player,
 * obstacles, effects and bonuses are found by tag on each call, so pooled objects parked
 * off-screen are recoloured along with active ones.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ww_Background_Manager : MonoBehaviour
{

    /// <summary>
    /// Index of the colour set in use. It is public so the current choice can be seen.
    /// </summary>
    public int colourChoice;

    GameObject managerObject;
    public GameObject ui_Object;
    public GameObject background_Object;
    public GameObject foreground_Object;
    public GameObject finishLine_Object;
    GameObject player_Object;
    GameObject trail_Object;
    GameObject[] obstacle_Objects;
    GameObject[] obstacle_SpawnEffect_Objects;
    GameObject[] bonus_Objects;
    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        Change_Game_Colours();
    }

    public void Change_Game_Colours()
    {
        // The integer Random.Range gives 0 to Length-1, and the same set can be drawn twice in a
        // row. An empty array leaves no valid index.
        colourChoice = Random.Range(0, managerObject.GetComponent<ww_World_Database>().backgroundElements.Length);
        //UI
        ui_Object.GetComponent<Text>().color = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].background_Colour;
        //Background Sprites
        background_Object.GetComponent<SpriteRenderer>().color = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].background_Colour;
        foreground_Object.GetComponent<SpriteRenderer>().color = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].foreground_Colour;
        // The camera clear colour uses the foreground colour, not the background colour.
        Camera.main.backgroundColor = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].foreground_Colour;
        //Finish Line
        finishLine_Object.GetComponent<simpleColourFlash>().idleColour = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].foreground_Colour;
        //Player
        player_Object = GameObject.FindWithTag("Player");
        player_Object.GetComponent<SpriteRenderer>().color = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].player_Colour;
        // The trail is tinted through its material colour rather than its gradient.
        player_Object.GetComponent<TrailRenderer>().material.color = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].trail_Colour;
        //Obstacles
        obstacle_Objects = GameObject.FindGameObjectsWithTag("obstacle");
        for (int i = 0; i < obstacle_Objects.Length; i++)
        {
            obstacle_Objects[i].GetComponent<SpriteRenderer>().color = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].foreground_Colour;
        }
        // Spawn effects share the obstacles' foreground colour.
        obstacle_SpawnEffect_Objects = GameObject.FindGameObjectsWithTag("obstacleeffect");
        for (int i = 0; i < obstacle_SpawnEffect_Objects.Length; i++)
        {
            obstacle_SpawnEffect_Objects[i].GetComponent<SpriteRenderer>().color = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].foreground_Colour;
        }
        //Bonuses
        bonus_Objects = GameObject.FindGameObjectsWithTag("xp");
        for (int i = 0; i < bonus_Objects.Length; i++)
        {
            bonus_Objects[i].GetComponent<SpriteRenderer>().color = managerObject.GetComponent<ww_World_Database>().backgroundElements[colourChoice].bonus_Colour;
        }

    }
}
