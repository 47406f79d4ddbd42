/*
 * Drives menu UI actions. The start and continue buttons swap the object tagged startbutton to a
 * filled sprite, then load a scene. The level-up notification starts the arrow animation on both
 * the arrow and its text box.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ln_UI_Manager : MonoBehaviour
{
    public GameObject levelupArrow;
    public GameObject levelupTextBox;
    bool levelupNotification;

    public float levelupNotificationTimerReset;
    float levelupNotificationTimer;

    public Sprite startButtonFilledSprite;

    // Start is called before the first frame update
    void Start()
    {
        levelupNotificationTimer = levelupNotificationTimerReset;
    }

    public void PressStartButton()
    {
        // The sprite is set before LoadScene, which completes after the current frame, so the
        // filled sprite can appear briefly.
        GameObject.FindWithTag("startbutton").GetComponent<Image>().sprite = startButtonFilledSprite;
        SceneManager.LoadScene("ln_GameScene");
    }

    public void PressContinueButton()
    {
        GameObject.FindWithTag("startbutton").GetComponent<Image>().sprite = startButtonFilledSprite;
        SceneManager.LoadScene("Menu_Scene");
    }

    public void LevelUpNotificationAppear()
    {
        // Both objects need ln_Levelup_Notification_Arrow_Behaviour, and each moves by its own
        // moveVector.
        levelupArrow.GetComponent<ln_Levelup_Notification_Arrow_Behaviour>().Trigger_LevelUp_Arrow();
        levelupTextBox.GetComponent<ln_Levelup_Notification_Arrow_Behaviour>().Trigger_LevelUp_Arrow();
    }
}
