/*
 * Wrecks a wall: swaps in the destroyed sprite and disables its box collider and the polygon
 * collider on collisionObject. It then clears isWallAlive, which the citadel manager polls.
 */
using UnityEngine;

public class Arc_Wall_Behaviour : MonoBehaviour
{
    public bool isWallAlive;

    public Sprite wall_Destroyed_Sprite;
    public GameObject collisionObject;

    public void Destroy_Wall()
    {
        this.gameObject.GetComponent<SpriteRenderer>().sprite = wall_Destroyed_Sprite;

        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        collisionObject.GetComponent<PolygonCollider2D>().enabled = false;

        isWallAlive = false;
    }
}
