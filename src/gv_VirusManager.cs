using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Spawns viruses and runs the outbreak, which mutates one random virus each time the timer runs
/// out, with the interval shrinking every time.
/// </summary>
public class gv_VirusManager : MonoBehaviour
{
    /// <summary>
    /// Only ever set to 0, so every virus spawned here gets ID 0.
    /// </summary>
    private int virusIDCount;

    //virus attributes
    [Header("virus attributes")]
    //viral outbreak is active
    public bool virusOutbreakActive;
    //virus prefab
    private GameObject virusObject;
    /// <summary>
    /// The prefab must have gv_VirusBehaviour and Rigidbody2D, because both are set right after it
    /// is spawned.
    /// </summary>
    public GameObject virusPrefab;
    //virus spawn position
    private Vector3 virusSpawnPosition;
    //virus spawn rotation
    private Quaternion virusSpawnRotation;


    //virus evolving
    [Header("virus evolving")]
    //virus mutation timer start
    public float virusMutationTimerStart;
    //virus mutate timer reset
    private float virusMutationReset;
    //virus mutation timer
    private float virusMutationTimer;
    //virus mutation timer increment
    public float virusMutationTimerIncrement;
    //mutation timer minumum
    public float virusMutationTimerMin;

    //virus spawning
    [Header("virus spawning")]
    //virus spawn time reset
    public float virusSpawnTimer_Reset;
    //current virus spawn time
    private float virusSpawnTimer_Current;
    //virus spawn location
    public GameObject virusSpawnLocation;
    //max number of virus
    public int numberOfVirus_Max;
    //number of active virus
    private int numberOfVirus_Current;


    /// <summary>
    /// Public, but Awake overwrites it in both named scenes: 1 in the viral scene so viruses fall,
    /// 0 in the panic scene so they stay on the grid.
    /// </summary>
    public float gravityValue;

    private void Awake()
    {
        if (SceneManager.GetActiveScene().name == "gv_GameScene_Viral")
        {
            gravityValue = 1f;
        }

        if (SceneManager.GetActiveScene().name == "gv_GameScene_Panic")
        {
            gravityValue = 0f;
        }
    }

    // Use this for initialization
    void Start()
    {
        //initialise the virus ID count
        virusIDCount = 0;

        //if in the panic scene set the virus positions to spawn on the grid
        if (SceneManager.GetActiveScene().name == "gv_GameScene_Panic")
        {

            //spawn the virus objects in a grid
            //there are 11 columns and 7 rows
            for (float x = 0f; x < 11f; x++)
            {
                // The grid is 11 by 7 at 1-unit spacing, 77 viruses in all. Each position is
                // jittered by up to ±0.2 so the grid is not perfectly regular.
                for (float y = 0f; y < 7f; y++)
                {
                    //randomize the positions slightly
                    float xSlightMove = Random.Range(-0.2f, 0.2f);
                    float ySlightMove = Random.Range(-0.2f, 0.2f);

                    //set the virus spawning position 
                    virusSpawnPosition = new Vector3(x + xSlightMove, y + ySlightMove, 0);
                    //set the virus starting rotation
                    virusSpawnRotation = Quaternion.Euler(0f, 0f, Random.Range(0, 360));

                    //spawn the virus in the correct position
                    virusObject = Instantiate(virusPrefab, virusSpawnPosition, virusSpawnRotation);

                    //set the first virus ID
                    virusObject.GetComponent<gv_VirusBehaviour>().virusID = virusIDCount;

                    //set the virus gravity
                    virusObject.GetComponent<Rigidbody2D>().gravityScale = gravityValue;
                }
            }
        }

        //initialise the virus outbreak stuff
        virusMutationReset = virusMutationTimerStart;
        // The interval starts at virusMutationTimerStart and only gets shorter from there.
        virusMutationTimer = virusMutationReset;

    }


    // Update is called once per frame
    void Update()
    {
        //if in the viral scene
        if (SceneManager.GetActiveScene().name == "gv_GameScene_Viral")
        {
            //and if the number of active virus is below the maximum
            if (numberOfVirus_Current < numberOfVirus_Max)
            {
                //then countdown the virus spawn timer
                virusSpawnTimer_Current -= Time.deltaTime;

                // The spawn timer starts at 0, so the first virus appears on the first frame.
                if (virusSpawnTimer_Current <= 0f)
                {
                    // numberOfVirus_Current is only ever increased, so at most numberOfVirus_Max
                    // viruses are spawned in total.
                    SpawnVirusObject_Viral();
                }
            }
        }

        //if viral outbreak starts
        if (virusOutbreakActive == true)
        {
            // Starts only after something else sets virusOutbreakActive. A fully evolved virus
            // sets it back to false.
            GoingViral_Outbreak();
        }




    }


    //global viral outbreak mode
    private void GoingViral_Outbreak()
    {
        //countdown my virus mutation timer
        virusMutationTimer -= Time.deltaTime;

        //when the timer runs out trigger a mutation
        if (virusMutationTimer <= 0f)
        {
            //randomly select a virus to trigger a mutation
            GameObject[] virusArray = GameObject.FindGameObjectsWithTag("virus");
            // With no viruses tagged "virus", the array is empty and indexing it throws.
            int virusForMutation = Random.Range(0, virusArray.Length);

            //check if that virus is visible on screen, if so trigger the mutation
            if (virusArray[virusForMutation].transform.position.y < 7f)
            {
                // A virus at y 7 or above counts as off screen. The timer still resets, so that
                // tick passes with no mutation.
                virusArray[virusForMutation].GetComponent<gv_VirusBehaviour>().TriggerMutation();
            }

            //if the mutation timer reset is greater than the min amount reduce it to make it go faster
            if (virusMutationReset > virusMutationTimerMin)
            {
                // Shrinks by a fixed step while above the minimum, so it can end up to one step
                // below it. For example, start 3, step 0.5, min 1.2 gives 3, 2.5, 2, 1.5, 1.
                virusMutationReset -= virusMutationTimerIncrement;
            }



            //reset the mutation timer
            virusMutationTimer = virusMutationReset;
        }





    }






    //SPAWN THE VIRUS FOR THE VIRAL MODE
    private void SpawnVirusObject_Viral()
    {


        //spawn the virus in the correct position
        //instantiate a virus object at the virus spawn location
        virusObject = Instantiate(virusPrefab, virusSpawnLocation.transform.position, Quaternion.identity);
        //set the first virus ID
        virusObject.GetComponent<gv_VirusBehaviour>().virusID = 0;


        //set the virus gravity
        virusObject.GetComponent<Rigidbody2D>().gravityScale = gravityValue;

        //increase the number of virus
        numberOfVirus_Current++;


        //reset the virus spawning timer 
        virusSpawnTimer_Current = virusSpawnTimer_Reset;
    }


}
