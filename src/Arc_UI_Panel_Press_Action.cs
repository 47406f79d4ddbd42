/*
 * Fills in the action button's text and sprite and remembers which building site the button
 * belongs to. Spawn_Building then asks that site to build, so Configure_ActionButton must be
 * called before Spawn_Building or there is no site to call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Arc_UI_Panel_Press_Action : MonoBehaviour
{
    public GameObject actionButton_TextObject;
    public GameObject actionButton_SpriteObject;
    private GameObject actionButton_GameObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Configure_ActionButton(string actionText, Sprite actionSprite, GameObject buildingSiteObject)
    {
        actionButton_TextObject.GetComponent<Text>().text = actionText;
        actionButton_SpriteObject.GetComponent<Image>().sprite = actionSprite;
        actionButton_GameObject = buildingSiteObject;
    }

    public void Spawn_Building()
    {
        actionButton_GameObject.GetComponent<Arc_Building_Site_Behaviour>().SpawnBuilding();
    }
}
