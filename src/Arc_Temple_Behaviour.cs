using UnityEngine;

/// <summary>
/// Temple that grants 1 mana per manaAwardTimer_Reset seconds while the player stays inside.
/// </summary>
public class Arc_Temple_Behaviour : MonoBehaviour
{
    private GameObject managerObject;

    private float manaAwardTimer_Current;
    public float manaAwardTimer_Reset;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");    
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Temple_RewardMana()
    {
        // Only ticks from the collider's stay callback, so time outside the temple does not count.
        manaAwardTimer_Current -= Time.deltaTime;

        // The timer starts at zero, so the first award comes on the first stay tick.
        if (manaAwardTimer_Current <= 0.0f)
        {
            managerObject.GetComponent<Arc_Gameplay_Manager>().UpdatePlayer_Mana(1);
            manaAwardTimer_Current = manaAwardTimer_Reset;
        }
    }
}
