/*
 * Keeps the game state: the player-alive flag, score, elapsed time and a charge bar that blocks
 * firing when it overheats. Each frame the bar drains one point per cooldown period. Going above
 * 90 disables firing for defenderFireDisabledTimer_Reset seconds. The shown score ticks toward
 * gameScore one point per update period, with a sound. Two seconds after the player dies,
 * endGame_Actions receives the score and whole seconds played.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ven_Gameplay_Manager : MonoBehaviour
{
    private GameObject audioManagerObject;

    public bool isPlayerAlive;
    public int gameScore;
    private int gameScore_Counter;
    public float gameTime;
    /// <summary>
    /// Seconds between the player's death and the end-game call.
    /// </summary>
    private float gameOverTimer = 2f;

    private float gameScore_UpdateTimer_Current;
    public float gameScore_UpdateTimer_Reset;
    public GameObject scoreText_Object;

    [Header ("Charge Bar")]
    public bool canPlayerFire;
    public GameObject chargeBar_Object;
    public int chargeBar_Value;
    private float chargeBar_CooldownSpeed_Current;
    public float chargeBar_CooldownSpeed_Reset;
    private float defenderFireDisabledTimer_Current;
    public float defenderFireDisabledTimer_Reset;

    [Header ("UI")]
    public GameObject ui_Top_Object;
    public GameObject ui_Bottom_Object;

    // Start is called before the first frame update
    void Start()
    {
        audioManagerObject = GameObject.FindWithTag("AudioManager");

        // quick fix to the weird startup bug
        chargeBar_CooldownSpeed_Current = chargeBar_CooldownSpeed_Reset;

        // Makes the bar image match the starting chargeBar_Value.
        Update_ChargeBar(0);
        scoreText_Object.GetComponent<Text>().text = gameScore_Counter.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (chargeBar_Value > 0)
        {
            chargeBar_CooldownSpeed_Current -= Time.deltaTime;

            if (chargeBar_CooldownSpeed_Current <= 0)
            {
                Update_ChargeBar(-1);
                // For example, a reset of 0.1 drains 10 points per second, against 3 points per
                // shot.
                chargeBar_CooldownSpeed_Current = chargeBar_CooldownSpeed_Reset;
            }
        }

        // Only values above 90 trigger, so 90 itself still allows firing. When the lockout ends
        // with the bar still above 90, the next frame locks it again.
        if (canPlayerFire == true && chargeBar_Value > 90)
        {
            defenderFireDisabledTimer_Current = defenderFireDisabledTimer_Reset;
            canPlayerFire = false;
        }

        if (canPlayerFire == false)
        {
            defenderFireDisabledTimer_Current -= Time.deltaTime;

            if (defenderFireDisabledTimer_Current <= 0)
            {
                canPlayerFire = true;
            }
        }


        // The shown score lags the real one; with a 0.05 s period, 10 points take half a second.
        // The timer starts at zero, so the first point appears at once.
        if (gameScore_Counter < gameScore)
        {
            gameScore_UpdateTimer_Current -= Time.deltaTime;

            if (gameScore_UpdateTimer_Current <= 0)
            {
                gameScore_Counter += 1;

                scoreText_Object.GetComponent<Text>().text = gameScore_Counter.ToString();
                gameScore_UpdateTimer_Current = gameScore_UpdateTimer_Reset;

                audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<Ven_AudioList>().clipScoreChange, false, 1.0f);
            }
        }

        if (isPlayerAlive == false)
        {
            gameOverTimer -= Time.deltaTime;

            if (gameOverTimer <= 0)
            {
                gameObject.GetComponent<endGame_Actions>().Trigger_EndGame_Actions(gameScore, ((int)gameTime));
            }
        }
        else
        {
            // Time stops counting at death, so the 2 s end delay is not included.
            gameTime += Time.deltaTime;
        }
    }

    public void Update_ChargeBar(int changeValue)
    {
        chargeBar_Value += changeValue;

        // 0–100 maps onto fill 0–1; 45 gives 0.45. This method does not bound chargeBar_Value
        // itself.
        chargeBar_Object.GetComponent<Image>().fillAmount = chargeBar_Value/100f;
    }

    public void Trigger_UI_Shake()
    {
        ui_Top_Object.GetComponent<Ven_UI_Shake>().TriggerUIShake(0.75f, 5.0f);
        ui_Bottom_Object.GetComponent<Ven_UI_Shake>().TriggerUIShake(0.75f, 5.0f);
    }
}
