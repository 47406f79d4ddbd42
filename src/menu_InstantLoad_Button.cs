/*
 * Menu shortcut that tints itself by edition and, when clicked, reports achievement 31 if a
 * SteamManager-tagged object exists, then loads scene buildLevelID directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu_InstantLoad_Button : MonoBehaviour
{
    GameObject managerObject;

    public int buildLevelID;
    public Color[] tint_LimitedEditions;

    public int editionValue;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        // editionValue indexes tint_LimitedEditions, so it must be below that array's length.
        gameObject.GetComponent<SpriteRenderer>().color = tint_LimitedEditions[editionValue];
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (GameObject.FindWithTag("SteamManager") != null)
        {
           managerObject.GetComponent<achievement_Manager>().Update_Achievements(31);
        }
        
        SceneManager.LoadScene(buildLevelID);
    }
}
