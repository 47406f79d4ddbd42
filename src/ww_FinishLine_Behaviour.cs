/*
 * When the player enters this trigger, plays the finish-line clip, flashes the line, recolours the
 * whole game through ww_Background_Manager and adds one point.
 */
using UnityEngine;

public class ww_FinishLine_Behaviour : MonoBehaviour
{

    GameObject gameplayManagerObject;
    GameObject audioManagerObject;
    // Start is called before the first frame update
    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only objects tagged Player score; anything else passing through is ignored.
        if(collision.tag == "Player")
        {
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ww_AudioList>().clipFinishLine, false, 1f);
            gameObject.GetComponent<simpleColourFlash>().TriggerColourFlash();
            gameplayManagerObject.GetComponent<ww_Background_Manager>().Change_Game_Colours();
            gameplayManagerObject.GetComponent<ww_Gameplay_Manager>().UpdateScores(1);
        }
    }
}
