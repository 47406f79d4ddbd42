using UnityEngine;

/// <summary>
/// Tower that clears its fog bank when activated.
/// </summary>
public class Arc_LookoutTower_Behaviour : MonoBehaviour
{
    public GameObject fogBankObject_ToRemove;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs when the site spawns the tower by activating it; this is what links building to fog
    /// removal.
    /// </summary>
    private void OnEnable()
    {
        Trigger_LookoutTower();
    }

    public void Trigger_LookoutTower()
    {
        fogBankObject_ToRemove.GetComponent<Arc_Fog_Bank_Behaviour>().RemoveFogBank();
    }
}
