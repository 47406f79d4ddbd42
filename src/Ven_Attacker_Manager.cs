/*
 * Counts a timer down each frame and, when it expires or Y is pressed, spawns a formation of
 * pooled attackers on circles around the origin. The pool is every object tagged Attacker.
 * Inactive ones are reused, and a formation slot with no free attacker is skipped without error.
 */
using UnityEngine;

public class Ven_Attacker_Manager : MonoBehaviour
{
    private GameObject managerObject;

    private float attacker_SpawnTimer_Current;
    public float attacker_SpawnTimer_Reset;

    public float attacker_SpawnRadius;

    [Header ("Waves")]
    public int numberOfLanes;
    public int waveSize;
    public int numberOfWaves;



    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        // Starting full means the first timed spawn comes one reset period after start.
        attacker_SpawnTimer_Current = attacker_SpawnTimer_Reset;
    }

    // Update is called once per frame
    void Update()
    {
        attacker_SpawnTimer_Current -= Time.deltaTime;

        if (attacker_SpawnTimer_Current <= 0)
        {
            Spawn_Attacker();
            attacker_SpawnTimer_Current = attacker_SpawnTimer_Reset;
        }

        if (Input.GetKeyDown("y"))
        {
            Spawn_Attacker();
        }
    }

    private void Spawn_Attacker()
    {
        
        // random lane for wave
        float waveLane = Random.Range (0, numberOfLanes);

        // Fetched once per call. An attacker activated earlier in the same call is skipped later
        // because its flag is checked again.
        GameObject[] arrayOfAttackers = GameObject.FindGameObjectsWithTag("Attacker");

        // for each wave
        for (int i = 0;i < numberOfWaves;i++)
        {
            // for each attacker in the wave
            for (int j = 0;j < waveSize;j++)
            {
                // for each of all the prefabs
                for (int k = 0;k < arrayOfAttackers.Length;k++)
                {
                    // if i find one not active
                    if (arrayOfAttackers[k].GetComponent<Ven_Attacker_Behaviour>().isAttackerActive == false)
                    {
                        // For example, with 8 lanes, waveLane 2 and j 1 the angle is 3·2π/8 = 3π/4
                        // (135°). Successive attackers take neighbouring lanes, and indices past
                        // the last lane keep going round the circle.
                        float angle = ((waveLane + j) * Mathf.PI * 2) / numberOfLanes;
                        // Each later wave sits half a unit further out; with radius 10, wave i = 2
                        // spawns at radius 11.
                        Vector3 spawnPos = new Vector3 (Mathf.Cos(angle), Mathf.Sin(angle), 0f) * (attacker_SpawnRadius + i/2f);
                        // Local up is pointed at the origin, which is the direction the attacker's
                        // Update moves it.
                        Quaternion spawnQuat = Quaternion.LookRotation(Vector3.forward, (Vector3.zero - spawnPos));
                        arrayOfAttackers[k].GetComponent<Ven_Attacker_Behaviour>().Spawn_Attacker(spawnPos,spawnQuat);
                        // Stops after the first free attacker, so each wave slot fills at most
                        // one.
                        break;
                    }
                }
            }
        }
    }
}
