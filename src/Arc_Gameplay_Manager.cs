/*
 * Keeps the player's health, mana, XP and level and writes them into the HUD. Start finds the
 * managers and player by tag before UpdatePlayer_LevelUp(0) uses them. Each frame adds one mana
 * point per timer period and, while the player lives, adds to gameTimer. After death, a countdown
 * runs before endGame_Actions gets the score and the whole seconds survived. Each level change
 * asks the building, spell and enemy managers to recheck their unlocks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Audio;

public class Arc_Gameplay_Manager : MonoBehaviour {

    //Dependencies
    GameObject buildingManagerObject;
    GameObject spellManagerObject;
    GameObject enemyManagerObject;
    GameObject playerObject;

    //Game Metrics
    public float gameSpeed;

    //Slow Mo
    public bool slowMoActive;

    //Player Metrics
    public bool isPlayerAlive;
    /// <summary>
    /// Seconds between death and the end-game call; it is only counted down once isPlayerAlive is
    /// false.
    /// </summary>
    public float gameOverTimer;
    /// <summary>
    /// Starts at 1 and gains one per level gained, so going from level 1 to level 4 gives a score
    /// of 4.
    /// </summary>
    public int gameScore = 1;
    public float gameTimer;

    //Player Health
    [Header("Health")]
    public GameObject player_Health_Fill_UIObject;
    public GameObject player_Health_Text_UIObject;
    public float player_Health_Max;
    public float player_Health_Current;

    //Player Mana
    [Header("Mana")]
    public GameObject player_Mana_Fill_UIObject;
    public GameObject player_Mana_Text_UIObject;
    public float player_Mana_Max;
    public float player_Mana_Current;
    public float player_Mana_Regen_Timer_Max;
    /// <summary>
    /// Counts down while mana is below its maximum; it is not reset while mana is full.
    /// </summary>
    float player_Mana_Regen_Timer_Current;

    //Player XP
    [Header("XP")]
    public GameObject player_XP_Fill_UIObject;
    public GameObject player_XP_Text_UIObject;
    public float player_XP_Max;
    public float player_XP_Current;
    public int player_XP_Collect_Value;
    public GameObject player_XP_Target_UIObject;
    public GameObject player_XP_Level_UIObject;
    public int player_XP_Level = 1;
    int player_XP_Level_Cap;
    public int[] player_XP_Level_Targets;
    public GameObject player_XP_Notification_Object;
    public Sprite[] levelup_Unlock_Image;
    public string[] levelup_Unlock_String;

    //Buffs
    [Header("Buffs")]
    public bool playerHasShield;


    // Use this for initialization
    public void Start() {

        //Assign dependencies
        buildingManagerObject = GameObject.FindWithTag("BuildingManager");
        spellManagerObject = GameObject.FindWithTag("SpellManager");
        enemyManagerObject = GameObject.FindWithTag("EnemyManager");

        playerObject = GameObject.FindWithTag("Player");

        //Check XP level cap
        player_XP_Level_Cap = player_XP_Level_Targets.Length;

        //Set up regen timer
        player_Mana_Regen_Timer_Current = player_Mana_Regen_Timer_Max;

        //Update HUD UI
        UpdatePlayer_Health(0);
        UpdatePlayer_Mana(0);
        UpdatePlayer_XP(0);
        // A change of 0 only sets player_XP_Max from the current level's target, writes the texts
        // and runs the unlock checks; no notification is shown.
        UpdatePlayer_LevelUp(0);

    }

    // Update is called once per frame
    public void Update() {

        //Check mana
        if(player_Mana_Current < player_Mana_Max) {

            //Countdown 
            if(player_Mana_Regen_Timer_Current > 0f) {
                player_Mana_Regen_Timer_Current -= Time.deltaTime;
            }

            //Update mana
            else {
                // With a timer maximum of 2, mana rises by one point about every 2 seconds until
                // full.
                UpdatePlayer_Mana(1);
                player_Mana_Regen_Timer_Current = player_Mana_Regen_Timer_Max;
            }

        }

        //End game when player is destroyed
        if(!isPlayerAlive) {

            //Delay endgame
            gameOverTimer -= Time.deltaTime;

            //Trigger the game over events
            if(gameOverTimer <= 0f) {

                //Trigger end-game
                Debug.Log("end game - player is dead");
                // gameTimer is truncated to whole seconds, so 83.7 is passed as 83.
                gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore, (int)gameTimer);

            }

        }

        //Update the time since game started
        else {
            // Time survived stops growing at death, not at the end of the game-over delay.
            gameTimer += Time.deltaTime;
        }

    }

    public void UpdatePlayer_Health(int healthChange) {

        //Update
        player_Health_Current += healthChange;

        //Update the bar
        if(player_Health_Current > player_Health_Max) {
            player_Health_Current = player_Health_Max;
        }

        if(player_Health_Current < 0f) {
            player_Health_Current = 0f;
        }

        //Update meter
        player_Health_Fill_UIObject.GetComponent<Image>().fillAmount = player_Health_Current / player_Health_Max;
        player_Health_Text_UIObject.GetComponent<Text>().text = player_Health_Current.ToString();

        //Destroy object
        if(player_Health_Current == 0f) {
            Destroy(playerObject);
            isPlayerAlive = false;
        }

    }

    public void UpdatePlayer_Mana(int manaChange) {

        //Update
        player_Mana_Current += manaChange;

        //Update the bar
        if(player_Mana_Current > player_Mana_Max) {
            player_Mana_Current = player_Mana_Max;
        }

        //Update meter
        player_Mana_Fill_UIObject.GetComponent<Image>().fillAmount = player_Mana_Current / player_Mana_Max;
        player_Mana_Text_UIObject.GetComponent<Text>().text = player_Mana_Current.ToString();

    }

    public void UpdatePlayer_XP(int xpChange) {

        //Only update if not at max level
        if(player_XP_Level < player_XP_Level_Cap - 1) {

            //Update
            player_XP_Current += xpChange;

            //Update meter
            player_XP_Fill_UIObject.GetComponent<Image>().fillAmount = player_XP_Current / player_XP_Max;
            player_XP_Text_UIObject.GetComponent<Text>().text = player_XP_Current.ToString();

            //Update the bar
            if(player_XP_Current >= player_XP_Level_Targets[player_XP_Level]) {
                UpdatePlayer_LevelUp(1);
            }

        }

    }

    void UpdatePlayer_LevelUp(int levelChange) {

        //Check for levels
        if(player_XP_Level < player_XP_Level_Cap) {

            //Level up
            player_XP_Level += levelChange;

            //Reset XP
            player_XP_Current = 0;
            // The targets array needs an entry for every level reached.
            player_XP_Max = player_XP_Level_Targets[player_XP_Level];

            //Update Text
            player_XP_Level_UIObject.GetComponent<Text>().text = "Lvl. " + player_XP_Level.ToString();
            player_XP_Target_UIObject.GetComponent<Text>().text = "(" + player_XP_Max.ToString() + ")";

            //Also update the bar
            UpdatePlayer_XP(0);

            //Update game score
            gameScore += levelChange;

            //Level up unlock building/etc
            buildingManagerObject.GetComponent<Arc_Building_Manager>().CheckAllBuildingsForUnlockAfterLevelUp();
            spellManagerObject.GetComponent<Arc_Spell_Selector>().CheckAllSpellsForUnlockAfterLevelUp();
            enemyManagerObject.GetComponent<Arc_Enemy_Manager>().CheckAllEnemyZonesForUnlockAfterLevelUp();

            //Show Unlock Panel
            if(levelChange != 0) {
                player_XP_Notification_Object.GetComponent<Arc_UI_Panel_Position_Control>().UI_Panel_Slide_ToTargetPosition();
                // The unlock image and text arrays are indexed by the new level, so they need
                // entries up to the highest level reached.
                player_XP_Notification_Object.GetComponent<Arc_UI_Panel_Position_Control>().Customise_Panel(levelup_Unlock_Image[player_XP_Level], levelup_Unlock_String[player_XP_Level] + "\nUnlocked");
                player_XP_Notification_Object.GetComponent<Arc_UI_Panel_Position_Control>().isResetOnTimer = true;
            }

        }

        //Max text
        if(player_XP_Level >= player_XP_Level_Cap - 1) {
            player_XP_Level_UIObject.GetComponent<Text>().text = "LVL";
            player_XP_Text_UIObject.GetComponent<Text>().text = "MAX";
            player_XP_Target_UIObject.GetComponent<Text>().text = " ";
        }

    }

    /// <summary>
    /// The scene is loaded by name, so Menu_Scene must be in the build's scene list.
    /// </summary>
    public void RestartGame() {

        //Reload main menu
        SceneManager.LoadScene("Menu_Scene");

    }

}
