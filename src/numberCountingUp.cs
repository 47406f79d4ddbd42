using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrambles random numbers of growing magnitude for numberCountingDuration seconds, then shows the
/// exact score.
/// </summary>
public class numberCountingUp : MonoBehaviour
{
    public GameObject numberCount_TextObject;
    public float numberCountingDuration; //- how long to count up for before score is determined
    public bool isNumberCounting;

    int numberCountMax;
    int numberCountMin;
    int numberFinalScore;

    float magnitudeLevels;
    float numberMagnitudeTimerReset;
    float numberMagnitudeTimerCurrent;

    int importedGameScore;

    //. audio SFX
    public float audioFrequencyTimer_Reset;
    float audioFrequencyTimer_Current;


    void Start()
    {
    }


    void Update()
    {
        if (isNumberCounting)
        {
            //. pick a random integer within the current magnitude
            int numberRandomResult = Random.Range(numberCountMin, numberCountMax);

            //. convert and push to text object
            numberCount_TextObject.GetComponent<Text>().text = numberRandomResult.ToString("f0");

            //. decrement timer by magnitude
            if (numberMagnitudeTimerCurrent > 0)
            {
                numberMagnitudeTimerCurrent -= Time.deltaTime;
            }

            //. when timer ends, Raise max number by magnitude
            if (numberMagnitudeTimerCurrent <= 0)
            {
                //. if number is less than the final number, raise it by another magnitude
                if (numberCountMax < numberFinalScore)
                {
                    // Each step widens the range tenfold, e.g. 1–10, then 10–100, then 100–1000.
                    numberCountMin *= 10;
                    numberCountMax *= 10;
                    numberMagnitudeTimerCurrent = numberMagnitudeTimerReset;
                }

                //. if number is greater than the final number, stop counting and display the actual score
                else if (numberCountMax >= numberFinalScore)
                {
                    numberCount_TextObject.GetComponent<Text>().text = numberFinalScore.ToString("f0");
                    isNumberCounting = false; //- call this function somewhere else to re-trigger the coutner
                }
            }


            //. audio FX
            audioFrequencyTimer_Current -= Time.deltaTime;
            if (audioFrequencyTimer_Current <= 0)
            {
                var audioManage_results = GameObject.FindWithTag("AudioManager");
                audioManage_results.GetComponent<AudioManager>().PlaySingle(audioManage_results.GetComponent<results_AudioList>().clipScoreTick);
                audioFrequencyTimer_Current = audioFrequencyTimer_Reset;
            }

        }
    }

    public void StartCounting(int importedGameScore)
    {
        //. define final score and calculate magnitude size
        numberFinalScore = importedGameScore;
        numberCountMax = 10; //- actually use this to see the number magnitude difference
        magnitudeLevels = 1;


        int temp = 1;
        // Counts magnitude levels: a score of 250 raises the max 10 to 100 to 1000, giving
        // magnitudeLevels 3.
        while (numberFinalScore > numberCountMax)
        {
            //. make the magnitude levels greater than 1 so we avoid Mathf.0 errors.
            magnitudeLevels = temp + 1;

            //. keep raising the magnitude size until its greater than the final count
            numberCountMax = numberCountMax * 10; //.note, a cheesy way to raise the magnitude is to keep multiplying your magnitude by 10 until the number is less than the magnitude.
            temp++; //. capture how far into the magnitude loop we are
        }


        //. calculate how quickly (on average) the number cycles into the next magnitude from the 'countingDuration' variable which is the start to end time
        numberMagnitudeTimerReset = (numberCountingDuration / magnitudeLevels);
        numberMagnitudeTimerCurrent = numberMagnitudeTimerReset;

        // Range restarts at 1–10 because the loop above pushed numberCountMax upward.
        numberCountMin = 1; //- reset for next magnitude coaster

        numberCountMax = 10;//- reset for next magnitude coaster


        audioFrequencyTimer_Current = audioFrequencyTimer_Reset;
        isNumberCounting = true;
    }
}
