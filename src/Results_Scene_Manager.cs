using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads the last run from PlayerPrefs, updates the personal record, fills the UI and reports
/// results and achievements.
/// </summary>
public class Results_Scene_Manager : MonoBehaviour
{
    //. hook up to manager object.
    GameObject managerObject;

    //. variables
    int game_SceneID; //-- get from temporary savestate (last scene id)
    int game_FinalScore; //-- get from temporary savestate (player final score)
    int game_RecordScore; //-- get from previous personal highscore
    float game_FinalTime; //-- get from temporary savestate (player final time)

    //. dynamic results UI text objects
    public GameObject game_TitleText_Object;
    public GameObject game_FinalScore_Object;
    public GameObject game_RecordScore_Object;
    public GameObject game_Icon_Object;

    //. related: game ID for UI changes
    public Sprite[] game_Icons;
    public string[] game_Names;
    public string[] game_RecordScore_Name; //-- names for getsetPrefs on game high scores


    void Start()
    {
        //. find accessor.
        managerObject = GameObject.FindWithTag("Managers");

        //. code for results screen vs main menu
        if (SceneManager.GetActiveScene().name == "Results_Scene")
        {
            //. save temp variables.
            game_SceneID = PlayerPrefs.GetInt("SelectedGame");
            game_FinalScore = PlayerPrefs.GetInt("FinalScore");
            game_FinalTime = PlayerPrefs.GetInt("FinalTime");
            // game_SceneID indexes game_RecordScore_Name, game_Names and game_Icons, so all three
            // must cover every scene ID that can be saved.
            game_RecordScore = PlayerPrefs.GetInt("" + game_RecordScore_Name[game_SceneID]);


            //. check for new highscore
            if (game_FinalScore > game_RecordScore)
            {
                //. if new highscore, make it the N record and save it
                game_RecordScore = game_FinalScore;
                PlayerPrefs.SetInt(game_RecordScore_Name[game_SceneID], game_RecordScore);
            }

            //. update dynamic UI texts and icon
            game_TitleText_Object.GetComponent<Text>().text = game_Names[game_SceneID];
            game_FinalScore_Object.GetComponent<Text>().text = game_FinalScore.ToString();
            game_RecordScore_Object.GetComponent<Text>().text = game_RecordScore.ToString();
            // Starts the count-up animation; the final score text set above is overwritten each
            // frame until counting ends.
            managerObject.GetComponent<numberCountingUp>().StartCounting(game_FinalScore);

            //. update icon
            game_Icon_Object.GetComponent<Image>().sprite = game_Icons[game_SceneID];

            //. report the results to analytics
            GameObject.FindWithTag("Managers").GetComponent<Analytics_Manager>().ReportGameResults(game_SceneID, game_FinalScore, (int)game_FinalTime);

            //. send achievements to steam.
            if (GameObject.FindWithTag("SteamManager") != null)
            {
                int current_AchievementID = LinkGameToAchievement(game_SceneID);
                managerObject.GetComponent<achievement_Manager>().Update_Achievements(current_AchievementID);
            }

        }
    }

    public void RecordScoreFlashingTest()
    {
        // True for both a new record and an exact tie with the old one.
        if (game_FinalScore == game_RecordScore)
        {

            game_RecordScore_Object.GetComponent<simpleFlashingText>().ToggleActiveText();
        }
    }

    public void ReloadGame()
    {
        //. use game ID to know what to reload.
        SceneManager.LoadScene(game_SceneID);
    }

    public void BackToGameMenu()
    {
        SceneManager.LoadScene("Menu_Scene");
    }

    /// <summary>
    /// Scene build index to achievement ID; unlisted scenes return 0.
    /// </summary>
    int LinkGameToAchievement(int sceneID)
    {
        int current_AchievementID = 0;

        switch (sceneID)
        {
            case 4:
                current_AchievementID = 7;
                break;
            case 7:
                current_AchievementID = 6;
                break;
            case 9:
                current_AchievementID = 4;
                break;
            case 10:
                current_AchievementID = 5;
                break;


            case 11:
                current_AchievementID = 3;
                break;
            case 12:
                current_AchievementID = 2;
                break;

            case 3:
                current_AchievementID = 19;
                break;
            case 13:
                current_AchievementID = 22;
                break;
            case 14:
                current_AchievementID = 25;
                break;
            case 6:
                current_AchievementID = 32;
                break;
            case 16:
                current_AchievementID = 34;
                break;
            case 18:
                current_AchievementID = 36;
                break;
            case 15:
                current_AchievementID = 41;
                break;
        }

        return current_AchievementID;

    }

    public void Reload_Results_Scene()
    {
        SceneManager.LoadScene("Results_Scene");
    }
}
