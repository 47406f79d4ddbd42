using UnityEngine;

public class Arc_Temple_Collision : MonoBehaviour
{
    public GameObject templeObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Stay fires each physics step, driving the temple's countdown.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            templeObject.GetComponent<Arc_Temple_Behaviour>().Temple_RewardMana();
        }
    }
}
