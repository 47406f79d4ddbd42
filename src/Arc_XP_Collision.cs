/*
 * A single-use XP pickup: when an object tagged Player enters its trigger, it awards the manager's
 * player_XP_Collect_Value, spawns the collection effect at its position and destroys itself.
 */
using UnityEngine;

public class Arc_XP_Collision : MonoBehaviour
{
    GameObject managerObject;
    GameObject xpCollectionObject;
    public GameObject xpCollectionPrefab;

    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            managerObject.GetComponent<Arc_Gameplay_Manager>().UpdatePlayer_XP(managerObject.GetComponent<Arc_Gameplay_Manager>().player_XP_Collect_Value);
            xpCollectionObject = Instantiate(xpCollectionPrefab, transform.position, Quaternion.identity);

            Destroy(gameObject);
        }
    }
}
