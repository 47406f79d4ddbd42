/*
 * Removes this unlock effect as soon as the player touches its trigger.
 */
using UnityEngine;

public class Arc_Building_Site_UnlockEffect_Collision : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Destroy(this.gameObject);
        }
    }
}
