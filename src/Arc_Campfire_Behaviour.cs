/*
 * Runs a health pickup that refills on a timer. Collect_Health adds 10 health only while the
 * player is below maximum and the fire is not charging. It then hides the icon, shows the charging
 * effect and restarts the countdown. Update runs that countdown down until the icon returns and
 * collecting is allowed again.
 */
using UnityEngine;

public class Arc_Campfire_Behaviour : MonoBehaviour
{
    private GameObject managerObject;

    public bool isCharging;
    public GameObject chargingEffectObject;
    public GameObject healthIconObject;
    public float chargingTimer_Reset;
    private float chargingTimer_Current;

    // Collection Effect
    private GameObject healthCollectEffectObject;
    public GameObject healthCollectEffectPrefab;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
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
                // Once the timer runs out, the ready state is restored so the next Collect_Health
                // call can succeed.
                chargingEffectObject.SetActive(false);
                healthIconObject.SetActive(true);      
                isCharging = false;
            } 
        }
        
    }

    public void Collect_Health()
    {
        // A player already at full health leaves the fire ready, so the pickup is not spent.
        if (managerObject.GetComponent<Arc_Gameplay_Manager>().player_Health_Current < managerObject.GetComponent<Arc_Gameplay_Manager>().player_Health_Max)
        {
            if (isCharging == false)
            {
                // Play effect
                healthCollectEffectObject = Instantiate(healthCollectEffectPrefab, transform.position, Quaternion.identity);

                // Update player health
                managerObject.GetComponent<Arc_Gameplay_Manager>().UpdatePlayer_Health(10);

                // Reset timer
                chargingTimer_Current = chargingTimer_Reset;

                // Enable charging effect
                chargingEffectObject.SetActive(true);

                // Disable icon
                healthIconObject.SetActive(false);

                // Update flag
                isCharging = true;
            }
        }
    }
}
