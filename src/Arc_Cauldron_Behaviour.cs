/*
 * Runs a shield pickup that recharges on a timer. Collect_Shield attaches the shield object found
 * by the "shield" tag to the player and sets the manager's playerHasShield flag. It then starts a
 * countdown during which the icon is hidden, and Update ends the charge and shows the icon again.
 */
using UnityEngine;

public class Arc_Cauldron_Behaviour : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject shieldObject;

    public bool isCharging;
    public GameObject chargingEffectObject;
    public GameObject shieldIconObject;
    public float chargingTimer_Reset;
    private float chargingTimer_Current;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        // Collect_Shield uses both cached lookups, so Start must have run before it is called.
        shieldObject = GameObject.FindWithTag("shield");
        chargingTimer_Current = chargingTimer_Reset;
    }

    // Update is called once per frame
    void Update()
    {
        if (isCharging == true)
        {
            if (chargingTimer_Current > 0.0f)
            {
                chargingTimer_Current -= Time.deltaTime;
            }

            else
            {
                chargingEffectObject.SetActive(false);
                shieldIconObject.SetActive(true);             
                isCharging = false;
            }
        }
    }

    public void Collect_Shield()
    {
        // A touch during charging does nothing, so the shield is granted at most once per recharge
        // period.
        if (isCharging == false)
        {
            // Activate shield
            shieldObject.GetComponent<Arc_Shield_For_Player_Behaviour>().Activate_Shield();

            // Update manager flag
            managerObject.GetComponent<Arc_Gameplay_Manager>().playerHasShield = true;

            // Reset timer
            chargingTimer_Current = chargingTimer_Reset;

            // Enable charging effect
            chargingEffectObject.SetActive(true);

            // Disable icon
            shieldIconObject.SetActive(false);

            // Update flag
            isCharging = true;
        }
    }
}
