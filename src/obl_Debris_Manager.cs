/*
 * Spawns debris and bonus pickups on a circle of spawnRadius around the origin, each on its own
 * timer. Debris comes faster over time: a progress value grows each frame and an AnimationCurve
 * maps it to the next debris delay. Bonuses use a fixed delay.
 */
using UnityEngine;

public class obl_Debris_Manager : MonoBehaviour {

    [Header("Debris")]
    public bool isDebrisSpawning;
    public float spawnRadius;

    public float timeToScaleThroughDifficulty_Max;
    float timeToScaleThroughDifficulty_Current;
    public AnimationCurve debrisSpawnTimerCurve;
    public float debrisSpawnTimer_Reset;
    float debrisSpawnTimer_Current;

    GameObject debrisObject;
    public GameObject debrisPrefab;


    [Header("Bonuses")]
    public bool isBonusSpawning;
    public float bonusSpawnTimer_Reset;
    float bonusSpawnTimer_Current;

    GameObject bonusObject;
    public GameObject bonusPrefab;

	void Start () {
        // The first debris comes after 3 s. The bonus timer starts at 0, so the first bonus
        // appears on the first frame that bonus spawning is on.
        debrisSpawnTimer_Current = 3;
	}
	
	void Update () {
        if(timeToScaleThroughDifficulty_Current < timeToScaleThroughDifficulty_Max)
        {
            // The value grows by 1 for every timeToScaleThroughDifficulty_Max seconds and stops
            // growing once it reaches that same max; with a max of 60 it reaches 1 after 60 s.
            timeToScaleThroughDifficulty_Current += Time.deltaTime / timeToScaleThroughDifficulty_Max;
        }

        if(isDebrisSpawning)
        {
            debrisSpawnTimer_Current -= Time.deltaTime;
            if(debrisSpawnTimer_Current <= 0)
            {
                float spawnPositionRadianAngle;
                // Picks one of 36 directions, 10° apart. An index of 9 gives π/2, which places the
                // debris at (0, spawnRadius).
                spawnPositionRadianAngle = Random.Range(0, 36) * Mathf.PI * 2 / 36f;

                Vector3 spawnPosition = new Vector3(Mathf.Cos(spawnPositionRadianAngle) * spawnRadius, Mathf.Sin(spawnPositionRadianAngle) * spawnRadius, 0);

                debrisObject = (GameObject)Instantiate(debrisPrefab, spawnPosition, Quaternion.identity);

                // The inspector value of debrisSpawnTimer_Reset is replaced here at each spawn.
                debrisSpawnTimer_Reset = debrisSpawnTimerCurve.Evaluate(timeToScaleThroughDifficulty_Current);
                debrisSpawnTimer_Current = debrisSpawnTimer_Reset;
            }
        }

        if(isBonusSpawning)
        {
            bonusSpawnTimer_Current -= Time.deltaTime;
            if(bonusSpawnTimer_Current <= 0)
            {
                float spawnPositionRadianAngle;
                // Bonuses use 11 directions, about 32.7° apart.
                spawnPositionRadianAngle = Random.Range(0, 11) * Mathf.PI * 2 / 11f;

                Vector3 spawnPosition = new Vector3(Mathf.Cos(spawnPositionRadianAngle) * spawnRadius, Mathf.Sin(spawnPositionRadianAngle) * spawnRadius, 0);

                bonusObject = (GameObject)Instantiate(bonusPrefab, spawnPosition, Quaternion.identity);

                bonusSpawnTimer_Current = bonusSpawnTimer_Reset;
            }
        }

	}
}
