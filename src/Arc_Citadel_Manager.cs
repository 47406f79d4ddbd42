/*
 * Hides the citadel group on load, then checks every wall in citadel_ObjectArray once per second.
 * When no wall reports isWallAlive, it ends the game once: it disables the player's collider, adds
 * 1000 to the gameplay manager's score and marks the player dead.
 */
using UnityEngine;

public class Arc_Citadel_Manager : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject playerObject;

    private float citadelCheckTimer = 1f;

    public GameObject citadelParentObject;
    public GameObject[] citadel_ObjectArray;

    private bool isAllCitadelsDead;
    private bool isGameEndTriggered;





    private void Awake()
    {
        // This is done in Awake, so the group is inactive before any Start runs. It stays hidden
        // until something else activates it.
        citadelParentObject.SetActive(false);
    }

    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        playerObject = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (!isGameEndTriggered)
        {
            citadelCheckTimer = citadelCheckTimer - Time.deltaTime;
            if (citadelCheckTimer <= 0)
            {
                // Assume all walls are dead, then let any living wall clear the flag. An empty
                // array therefore counts as all dead.
                isAllCitadelsDead = true;
                for (int i = 0; i < citadel_ObjectArray.Length; i++)
                {
                    if (citadel_ObjectArray[i].GetComponent<Arc_Wall_Behaviour>().isWallAlive == true)
                    {
                        isAllCitadelsDead = false;
                    }
                }
                if (isAllCitadelsDead)
                {
                    playerObject.GetComponent<CircleCollider2D>().enabled = false;
                    // Set first so the reward is given only once. The timer is not refilled here
                    // because the check never runs again.
                    isGameEndTriggered = true;
                    managerObject.GetComponent<Arc_Gameplay_Manager>().gameScore = managerObject.GetComponent<Arc_Gameplay_Manager>().gameScore + 1000;
                    managerObject.GetComponent<Arc_Gameplay_Manager>().isPlayerAlive = false;
                }
                else
                {
                    citadelCheckTimer = 1f;
                }
            }
        }
    }
}
