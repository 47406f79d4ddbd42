/*
 * Plays a tape-loading screen whose 21 stacked lines slide in once the deck manager sets
 * isTapePlaying. A countdown runs first; at zero it switches on the background, the slip button
 * mover and this object's collider, and latches isLoadingGame. After that, each frame a second
 * timer releases lines step by step, in the order set by loadingLineStyle, by setting isMoveActive
 * on their ui_ObjectMover.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menu_LoadingScreen : MonoBehaviour
{
    /// <summary>
    /// Picks the cascade order in Update: one line at a time from the top, one at a time from the
    /// bottom, or three lines from separate thirds of the list per step.
    /// </summary>
    public enum LoadingLineStyle {TopToBottom, BottomToTop, Threes};
    public LoadingLineStyle loadingLineStyle;

    public bool isTapePlaying;
    public float delayForLoadingLinesToAppear_Reset;
    private float delayForLoadingLinesToAppear_Current;


    GameObject loadingLineObject;
    public GameObject loadingLinePrefab;
    public GameObject backgroundObject;
    public GameObject loadingline_ParentObject;
    public GameObject slipLoadButtonObject;

    public bool isLoadingGame;
    List<GameObject> loadingLineList = new List<GameObject>();
    /// <summary>
    /// Starts at zero, so the first line is released on the first frame of loading and each later
    /// one after lineSpawnDelayTimer_Reset seconds.
    /// </summary>
    private float lineSpawnDelayTimer_Current;
    public float lineSpawnDelayTimer_Reset;
    private int lineSpawnCounter;

    // Start is called before the first frame update
    void Start()
    {
        delayForLoadingLinesToAppear_Current = delayForLoadingLinesToAppear_Reset;

        // Builds 21 lines; Threes relies on this count splitting into three blocks of seven.
        for (int i = 0; i < 21; i++)
        {
            loadingLineObject = Instantiate(loadingLinePrefab, loadingline_ParentObject.transform.position, Quaternion.identity);
            loadingLineObject.transform.SetParent(loadingline_ParentObject.transform, false);
            loadingLineObject.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, i * -25);
            loadingLineList.Add(loadingLineObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Run timer - NOTE: only loads the first time, due to multiple operations in 1 tape
        if (isTapePlaying == true && isLoadingGame == false)
        {
            delayForLoadingLinesToAppear_Current = delayForLoadingLinesToAppear_Current - Time.deltaTime;

            //When timer runs low, start the operation
            if (delayForLoadingLinesToAppear_Current <= 0)
            {
                backgroundObject.GetComponent<Image>().enabled = true;
                slipLoadButtonObject.GetComponent<ui_ObjectMover>().isMoveActive = true;
                gameObject.GetComponent<BoxCollider2D>().enabled = true;
                isLoadingGame = true;
            }
        }

        //Cascading Loading Lines 
        if (isLoadingGame == true)
        {
            if (loadingLineStyle == LoadingLineStyle.TopToBottom)
            {
                if (lineSpawnCounter < loadingLineList.Count)
                {
                    lineSpawnDelayTimer_Current = lineSpawnDelayTimer_Current - Time.deltaTime;

                    if (lineSpawnDelayTimer_Current <= 0)
                    {
                        loadingLineList[lineSpawnCounter].GetComponent<ui_ObjectMover>().isMoveActive = true;
                        lineSpawnCounter = lineSpawnCounter + 1;
                        lineSpawnDelayTimer_Current = lineSpawnDelayTimer_Reset;
                    }
                }
            }
            //From Bottom to Top
            else if (loadingLineStyle == LoadingLineStyle.BottomToTop)
            {
                if (lineSpawnCounter < loadingLineList.Count)
                {
                    lineSpawnDelayTimer_Current = lineSpawnDelayTimer_Current - Time.deltaTime;

                    if (lineSpawnDelayTimer_Current <= 0)
                    {
                        // Counts from the end: step 0 releases index 20 and step 20 releases index
                        // 0.
                        loadingLineList[loadingLineList.Count - 1 - lineSpawnCounter].GetComponent<ui_ObjectMover>().isMoveActive = true;
                        lineSpawnCounter = lineSpawnCounter + 1;
                        lineSpawnDelayTimer_Current = lineSpawnDelayTimer_Reset;
                    }
                }
            }
            //Three at a time
            else if (loadingLineStyle == LoadingLineStyle.Threes)
            {
                // With 21 lines this allows steps 0 to 6.
                if (lineSpawnCounter < loadingLineList.Count / 3) //Divide by 3
                {
                    lineSpawnDelayTimer_Current = lineSpawnDelayTimer_Current - Time.deltaTime;

                    if (lineSpawnDelayTimer_Current <= 0)
                    {
                        //3 at a time
                        for (int i = 0; i < 3; i = i + 1)
                        {
                            loadingLineList[lineSpawnCounter].GetComponent<ui_ObjectMover>().isMoveActive = true; //first

                            loadingLineList[lineSpawnCounter + 7].GetComponent<ui_ObjectMover>().moveDelayTimer = 0.25f; //second
                            loadingLineList[lineSpawnCounter + 7].GetComponent<ui_ObjectMover>().isMoveActive = true;

                            loadingLineList[lineSpawnCounter + 14].GetComponent<ui_ObjectMover>().moveDelayTimer = 0.5f;
                            loadingLineList[lineSpawnCounter + 14].GetComponent<ui_ObjectMover>().isMoveActive = true;
                        }

                        lineSpawnCounter = lineSpawnCounter + 1;
                        lineSpawnDelayTimer_Current = lineSpawnDelayTimer_Reset;
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Called by the deck manager whenever its buttons reset; only the countdown and isTapePlaying
    /// are reset, while isLoadingGame and lineSpawnCounter keep their values.
    /// </summary>
    public void LoadingLines_Abort()
    {
        delayForLoadingLinesToAppear_Current = delayForLoadingLinesToAppear_Reset;
        isTapePlaying = false;
    }

    /// <summary>
    /// Forwards to the deck manager, whose InstantGameStart makes its next Update treat the load
    /// timer as expired.
    /// </summary>
    public void SkipLoadingSequence() //access from slip button
    {
        GameObject.FindWithTag("TapeDeckManager").GetComponent<menu_Tape_Deck_Manager>().InstantGameStart();
    }
}
