/*
 * Passes the player's trigger entry to the cauldron only while the manager reports no shield, so
 * an active shield is not granted again.
 */
using UnityEngine;

public class Arc_Cauldron_Collision : MonoBehaviour
{
    private GameObject managerObject;
    public GameObject cauldronObject;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && managerObject.GetComponent<Arc_Gameplay_Manager>().playerHasShield == false)
        {
            cauldronObject.GetComponent<Arc_Cauldron_Behaviour>().Collect_Shield();
        }
    }
}
