/*
 * Each call inverts the sprite renderer and the box collider separately, and Jam_Room_Manager
 * calls it whenever its blocker timer switches phase.
 */
using UnityEngine;

public class Jam_View_Blocker_Behaviour : MonoBehaviour
{
    public void Toggle_View_Blocker()
    {
        //toggle sprite renderer and collider
        GetComponent<SpriteRenderer>().enabled = !GetComponent<SpriteRenderer>().enabled;
        GetComponent<BoxCollider2D>().enabled = !GetComponent<BoxCollider2D>().enabled;
    }
}
