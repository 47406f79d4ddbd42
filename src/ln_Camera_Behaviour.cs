using UnityEngine;

/// <summary>
/// Shakes the view by jittering the orthographic size around 5, lightly while the player is alive
/// and strongly after death.
/// </summary>
public class ln_Camera_Behaviour : MonoBehaviour
{



    void Update()
    {


        //move the camera slightly on game start
        if (GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().gameState == "PlayerIsAlive")
        {
            // This only works if the object has a Camera, because the call fails without one.
            GetComponent<Camera>().orthographicSize = 5f + Random.Range(-0.02f, 0.02f);
        }

        //then on death create a stronger screenshake
        if (GameObject.FindWithTag("GameplayManager").GetComponent<ln_Gameplay_Manager>().gameState == "PlayerIsDead")
        {
            // Targets Camera.main, not this object's camera as the branch above does. They match
            // only when this camera is tagged MainCamera.
            Camera.main.orthographicSize = 5f + Random.Range(-0.2f, 0.2f);
        }
    }

}
