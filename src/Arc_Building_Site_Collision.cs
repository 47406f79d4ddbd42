using UnityEngine;

/// <summary>
/// Offers the build action while the player stands in this trigger, once the plot is unlocked.
/// </summary>
public class Arc_Building_Site_Collision : MonoBehaviour
{
    public GameObject action_UIObject;
    public string exampleText;
    public Sprite exampleSprite;
    public GameObject buildingSiteObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && buildingSiteObject.GetComponent<Arc_Building_Site_Behaviour>().isBuildingUnlocked)
        {
            // Configure before sliding so the panel never shows the previous site's text or
            // target.
            action_UIObject.GetComponent<Arc_UI_Panel_Press_Action>().Configure_ActionButton(exampleText, exampleSprite, buildingSiteObject);
            action_UIObject.GetComponent<Arc_UI_Panel_Position_Control>().UI_Panel_Slide_ToTargetPosition();
        }
    }

    /// <summary>
    /// Exit only slides the panel away; the stored target site stays set.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            action_UIObject.GetComponent<Arc_UI_Panel_Position_Control>().UI_Panel_Slide_ToStartPosition();
        }
    }
}
