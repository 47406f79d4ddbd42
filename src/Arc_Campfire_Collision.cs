using UnityEngine;

/// <summary>
/// Heals on entry only; standing in the fire does not repeat the heal.
/// </summary>
public class Arc_Campfire_Collision : MonoBehaviour
{
    public GameObject campfireObject;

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
        if (collision.tag == "Player")
        {
            campfireObject.GetComponent<Arc_Campfire_Behaviour>().Collect_Health();
        }
    }
}
