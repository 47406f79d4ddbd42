/*
 * Builds sizeOfSwarm_Initial child objects under this enemy and, while the enemy is active, moves
 * it toward the player at a constant speed. Each frame, children are hidden or shown to match the
 * remaining health. Once health falls to swarm_Percentage_To_Live percent of max, the parent deals
 * itself 100 more damage, which kills it if 100 or less remains.
 */
using System.Collections.Generic;
using UnityEngine;

public class Swarm_Parent_Behaviour : MonoBehaviour
{
    private GameObject playerObject;

    private Vector3 initialPosition;

    public int sizeOfSwarm_Initial;
    private int sizeOfSwarm_Current;

    private GameObject swarmObject;
    public GameObject swarmPrefab;
    private List<GameObject> swarmChildren = new List<GameObject>();

    public float swarm_MovementSpeed;

    public int swarm_Percentage_To_Live;

    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.FindWithTag("Player");

        initialPosition = this.gameObject.transform.position;

        for (int i = 0; i < sizeOfSwarm_Initial; i++)
        {
            // Children start at the parent's position. Swarm_Child_Behaviour then sets their local
            // offsets.
            swarmObject = Instantiate(swarmPrefab, transform.position, Quaternion.identity);
            swarmObject.transform.parent = this.gameObject.transform;

            swarmChildren.Add(swarmObject);
        }

        sizeOfSwarm_Current = sizeOfSwarm_Initial;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.GetComponent<Arc_Enemy_Attributes>().isEnemyActive)
        {
            // The player is destroyed when it dies, so the swarm stops chasing then.
            if (playerObject != null)
            {
                // MoveTowards advances at most speed times deltaTime per frame and never
                // overshoots the player.
                transform.position = Vector3.MoveTowards(transform.position, playerObject.transform.position, Time.deltaTime * swarm_MovementSpeed);
            }

            Check_Children();

            // Dividing by 100f avoids integer division. For example, max 200 at 25 percent gives a
            // threshold of 50.
            if (this.gameObject.GetComponent<Arc_Enemy_Attributes>().enemyHealthCurrent <= this.gameObject.GetComponent<Arc_Enemy_Attributes>().enemyHealthMax * (swarm_Percentage_To_Live / 100f))
            {
                this.gameObject.GetComponent<Arc_Enemy_Attributes>().UpdateEnemyHealth(100);
            }
        }
    }

    private void Check_Children()
    {
        // Each child stands for an equal share of max health. For example, 100 health and 5
        // children give 20 per child.
        float swarmChunk = this.gameObject.GetComponent<Arc_Enemy_Attributes>().enemyHealthMax / sizeOfSwarm_Initial;

        for (int i = 0; i < swarmChildren.Count; i++)
        {
            // Child i hides once i times the chunk exceeds current health. At 50 of 100 with 5
            // children, children 3 and 4 hide, and child 0 never hides. Children reappear if
            // health rises again.
            if ((i * swarmChunk) > this.gameObject.GetComponent<Arc_Enemy_Attributes>().enemyHealthCurrent)
            {
                swarmChildren[i].GetComponent<Swarm_Child_Behaviour>().Destroy_Swarm_Child();
            }
            else
            {
                swarmChildren[i].GetComponent<Swarm_Child_Behaviour>().Reset_Swarm_Child();
            }
        }
    }
}
