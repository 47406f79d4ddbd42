using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Arc_UI_Manager : MonoBehaviour {

    /// <summary>
    /// Found by the Managers tag at start.
    /// </summary>
    GameObject managerObject;

    //HUD Effects
    public bool isHUDshaking;

    // Use this for initialization
    void Start () {

        //Grab dependencies
        managerObject = GameObject.FindWithTag("Managers");

    }

    void Update () {
        
    }

}
