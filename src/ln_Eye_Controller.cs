using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns two eyes with irises as children and nudges them at separate random intervals.
/// </summary>
public class ln_Eye_Controller : MonoBehaviour
{
    List<GameObject> eyeList = new List<GameObject>();
    List<GameObject> irisList = new List<GameObject>();

    public Vector3 spawnPosition;

    [Header("Eyes")]
    public float eyeMoveTimerReset;
    public float eyeMovementMagnitude;
    float eyeMoveTimer;

    GameObject eyeObject;
    public GameObject eyePrefab;
    Vector3 eyeSpawnPosition;

    [Header("Iris'")]
    public float irisMoveTimerReset;
    public float irisMovementMagnitude;
    float irisMoveTimer;

    GameObject irisObject;
    public GameObject irisPrefab;
    Vector3 irisSpawnPosition;

    [Header("Angry")]
    public Color eyeColour_Normal;
    public Color eyeColour_Angry;

    // Start is called before the first frame update
    void Start()
    {
        // Create two eyes
        for(int i = -4; i < 9; i += 8)
        {
            // Spawn Eye
            eyeSpawnPosition = spawnPosition + new Vector3(i, 0, 0);
            // The loop runs for i = -4 and i = 4, so the eyes sit 8 units apart around
            // spawnPosition.
            eyeObject = Instantiate(eyePrefab, eyeSpawnPosition, Quaternion.identity);
            eyeObject.transform.parent = gameObject.transform;

            // Spawn Iris
            irisSpawnPosition = eyeSpawnPosition + new Vector3(0, 0, -.2f);
            // The -0.2 z offset puts the iris in front of the eye.
            irisObject = Instantiate(irisPrefab, irisSpawnPosition, Quaternion.identity);
            // Parenting the iris to its eye makes it follow the eye's movement as well as its own.
            irisObject.transform.parent = eyeObject.transform;

            // Add instances to eye lists
            eyeList.Add(eyeObject);
            irisList.Add(irisObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Tick down eye move timer
        eyeMoveTimer -= Time.deltaTime;
        // Both timers start at 0, so eyes and irises get a move on the first frame.
        if (eyeMoveTimer <= 0)
        {
            // Create new movement vector
            Vector3 moveVector = new Vector3(Random.Range(-eyeMovementMagnitude, eyeMovementMagnitude), Random.Range(-eyeMovementMagnitude, eyeMovementMagnitude), 0);

            // Apply movement vector to eyes (scriptset)
            for (int i = 0; i < eyeList.Count; i++)
            {
                // Both eyes receive the same vector so they move together.
                eyeList[i].GetComponent<ln_Eye_Behaviour>().TriggerEyeMovement(moveVector);
            }

            // Reset eye move timer
            eyeMoveTimer = eyeMoveTimerReset;
        }


        // Tick down iris move timer
        irisMoveTimer -= Time.deltaTime;
        if (irisMoveTimer <= 0)
        {
            // Create new movement vector
            Vector3 moveVector = new Vector3(Random.Range(-irisMovementMagnitude, irisMovementMagnitude), Random.Range(-irisMovementMagnitude, 0), 0);

            // Apply movement vector to eyes (scriptset)
            for (int i = 0; i < irisList.Count; i++)
            {
                // Each iris prefab needs ln_Iris_Behaviour, and each eye prefab ln_Eye_Behaviour,
                // or these calls fail.
                irisList[i].GetComponent<ln_Iris_Behaviour>().TriggerIrisMovement(moveVector);
            }

            // Reset iris move timer
            irisMoveTimer = irisMoveTimerReset;
        }
    }
}
