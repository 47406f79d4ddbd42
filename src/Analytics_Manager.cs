/*
 * Turns a game's start and its results into named analytics events, each value under a fixed key;
 * nothing is returned or checked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends a game's start and its results as analytics events.
/// </summary>
public class Analytics_Manager : MonoBehaviour
{
    public void ReportGameStarted(int sceneIndex)
    {
        Analytics.CustomEvent("gameStarted", new Dictionary<string, object>
        {
            { "sceneIndex", sceneIndex }
        });
    }

    /// <summary>
    /// The result of CustomEvent is discarded, so a failed send goes unnoticed.
    /// </summary>
    public void ReportGameResults(int sceneID, int score, int time)
    {
        Analytics.CustomEvent("gameResults", new Dictionary<string, object>
        {
            { "sceneID", sceneID },
            { "score", score },
            { "time", time }
        });
    }
}
