using UnityEngine;

/// <summary>
/// A hidden room item. It can only be clicked while shown, because both its sprite and its collider
/// are turned off when hidden.
/// </summary>
public class Jam_Item_Behaviour : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject audioManagerObject;


    //is this item active?
    public bool isRoomItemActive;
    //effect when clicked
    private GameObject itemDestroyEffect_Object;
    public GameObject itemDestroyEffect_Prefab;

    // Use this for initialization
    void Start()
    {
        //get the manager object
        managerObject = GameObject.FindWithTag("Managers");

        audioManagerObject = GameObject.FindWithTag("AudioManager");
    }


    //set the relevant item as found
    private void OnMouseDown()
    {

        // Guards against a click that arrives after the item has been hidden.
        if (isRoomItemActive)
        {
            //play item clicked effect
            itemDestroyEffect_Object = Instantiate(itemDestroyEffect_Prefab, transform.position, Quaternion.identity);


            // Marks this round as found, which stops a spectre from appearing when the blocker
            // cycle ends.
            managerObject.GetComponent<Jam_Room_Manager>().isItemFound = true;

            //increase the score
            managerObject.GetComponent<Jam_Gameplay_Manager>().UpdateGameScore(1);


            //play item found audio
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<Jam_AudioList>().clipItemCollect, false, 1f);
            // Hiding the item after scoring means it cannot be clicked twice in one glimpse.
            Room_Item_Disappear();
        }

    }


    //toggle to make item appear in room
    public void Room_Item_Appear()
    {
        // The collider is turned on together with the sprite, so OnMouseDown can only fire while
        // the item is visible.
        GetComponent<SpriteRenderer>().enabled = true;
        GetComponent<BoxCollider2D>().enabled = true;
        isRoomItemActive = true;
    }

    //toggle to make item disappear in room
    public void Room_Item_Disappear()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        isRoomItemActive = false;
    }



}
