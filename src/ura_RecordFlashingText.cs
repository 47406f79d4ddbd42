/*
 * In Start, caches the manager object, loads the flash timer and sets the Text's enabled flag from
 * textEnabled, which defaults to false.
 */
using UnityEngine;
using UnityEngine.UI;

public class ura_RecordFlashingText : MonoBehaviour
{
    private GameObject managerObject;

    private float flashTimer;
    public float flashTimerReset;

    private bool textEnabled;


    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        flashTimer = flashTimerReset;

        gameObject.GetComponent<Text>().enabled = textEnabled;
    }
}
