/*
 * Runs the enemy attack for each wave, reading all wave values from ura_Wave_Controller on the
 * manager object. Start builds a pool of 30 missiles parked off to the side. Update counts a
 * reload timer down while the planet stands and, while the wave still has spawns remaining,
 * launches either a pooled missile from a point on the spawn circle or a UFO spawn effect.
 * SpawnEnemyMissile reuses the first inactive pooled missile and is also called by splitting
 * missiles and by ura_UFO_FiringSequence. ura_UFO_SpawnEffect calls SpawnEnemyUFO back once its
 * effect finishes.
 */
using UnityEngine;

public class ura_Enemy_Manager : MonoBehaviour
{
    GameObject planetObject;
    GameObject managerObject;

    GameObject enemyMissileObject;
    public GameObject enemyMissilePrefab;

    public float enemyMissileSpawnRadius;
    /// <summary>
    /// Seeded from the wave's reload time in Start, and reset to it after each launch attempt.
    /// </summary>
    float enemyMissileSpawnTimer;

    /// <summary>
    /// Compared with Random.value, so 0.2 splits about one launch in five; it is overwritten from
    /// the wave controller after each missile activation, so a new value takes effect on the next
    /// launch.
    /// </summary>
    public float chanceOfMissileSplit;

    GameObject enemyMissileSpawnEffectObject;
    public GameObject enemyMissileSpawnEffectPrefab;

    GameObject ufoSpawnEffectObject;
    public GameObject ufoSpawnEffectPrefab;
    
    GameObject ufoObject;
    public GameObject ufoPrefab;

    GameObject ufoResidualEffectObject;
    public GameObject ufoResidualEffectPrefab;

    // Start is called before the first frame update
    void Start()
    {
        planetObject = GameObject.FindWithTag("planet");
        managerObject = GameObject.FindWithTag("Managers");
        enemyMissileSpawnTimer = managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_ReloadTime_Current;

        for (int i = 0; i < 30; i++) 
        {
            // Using y = i keeps the parked missiles apart; each missile records this point in its
            // Start and returns to it when reset.
            enemyMissileObject = Instantiate(enemyMissilePrefab, new Vector3(-120, i, 0), Quaternion.identity);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // count down reload timer
        if (!managerObject.GetComponent<ura_Gameplay_Manager>().isPlanetDestroyed) 
        {
            // The timer stops counting while the planet is destroyed, so after its next reset no
            // further launches come from this Update.
            enemyMissileSpawnTimer -= Time.deltaTime;
        }

        // spawn missile if timer is elapsed, and if there are missiles to spawn
        if ((enemyMissileSpawnTimer <= 0) && (managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_SpawnAmount_Remaining > 0))
        {
            // randomise spawn position
            float randomSpawnAngle = Random.value * 360f;
            // Cos and sin of the same angle always give a unit vector, so the point lies on a
            // circle of radius enemyMissileSpawnRadius around the world origin.
            Vector3 enemyMissileSpawnPosition = new Vector3(Mathf.Cos(randomSpawnAngle), Mathf.Sin(randomSpawnAngle), 0) * enemyMissileSpawnRadius;

            // randomise split
            bool randomSpawnSplit;
            if (Random.value < chanceOfMissileSplit) 
            {
                randomSpawnSplit = true;
            }
            else 
            {
                randomSpawnSplit = false;
            }

            // spawn enemy missile
            int tmpUFOSpawn = Random.Range(0, 100);
            if (tmpUFOSpawn < managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_UFOSpawnChance_Current) 
            {
                SpawnEnemyUFOEffect();
            }

            if (tmpUFOSpawn >= managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_UFOSpawnChance_Current) 
            {
                SpawnEnemyMissile(enemyMissileSpawnPosition, randomSpawnSplit, false);
            }

            // reset timer
            enemyMissileSpawnTimer = managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_ReloadTime_Current;
        }
    }

    public void SpawnEnemyMissile(Vector3 enemySpawnPosition, bool isSplitterMissile, bool isMissileAccurate) 
    {
        // The pool is looked up by tag on every call; only objects whose missile component reports
        // missileActive as false are reused.
        GameObject[] tmpConnectMissileObjectsArray = GameObject.FindGameObjectsWithTag("missileEnemy");
        for (int i = 0; i < tmpConnectMissileObjectsArray.Length; i++) 
        {
            if (tmpConnectMissileObjectsArray[i].GetComponent<ura_Enemy_Missile_Behaviour>().missileActive == false) 
            {
                // missile spawn location, missile target object
                tmpConnectMissileObjectsArray[i].GetComponent<ura_Enemy_Missile_Behaviour>().ActivateMissile(enemySpawnPosition, planetObject.transform.position, isMissileAccurate);

                // missile spawn effect
                enemyMissileSpawnEffectObject = Instantiate(enemyMissileSpawnEffectPrefab, enemySpawnPosition, Quaternion.identity);

                // missile split probability
                tmpConnectMissileObjectsArray[i].GetComponent<ura_Enemy_Missile_Behaviour>().isSplitterMissile = isSplitterMissile;

                tmpConnectMissileObjectsArray[i].GetComponent<ura_Enemy_Missile_Behaviour>().missileMoveSpeed = managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_MissileSpeed_Current;
                
                chanceOfMissileSplit = managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_MissileSplitChance_Current;

                // The count only drops when a pooled missile is activated; if every pooled missile
                // is in flight, the call returns without spawning anything and the count is
                // unchanged.
                managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_SpawnAmount_Remaining -= 1;
                return;
            }
        }
    }

    public void SpawnEnemyUFOEffect()
    {
        Vector3 randomUFOSpawn;
        // UFO effects use a fixed radius of 15 around the planet rather than
        // enemyMissileSpawnRadius.
        float ufoSpawnRadius = 15;

        // randomise UFO spawn position based on circle, with planet at origin
        Vector3 ufoSpawnCenter = GameObject.FindWithTag("planet").transform.position;
        float ufoSpawnAngle = Random.value * 360f;
        randomUFOSpawn.x = ufoSpawnCenter.x + Mathf.Cos(ufoSpawnAngle) * ufoSpawnRadius;
        randomUFOSpawn.y = ufoSpawnCenter.y + Mathf.Sin(ufoSpawnAngle) * ufoSpawnRadius;
        randomUFOSpawn.z = ufoSpawnCenter.z;
        
        // spawn ufo
        ufoSpawnEffectObject = Instantiate(ufoSpawnEffectPrefab, randomUFOSpawn, Quaternion.identity);

        // A UFO spawn counts as one of the wave's remaining spawns, the same as a missile.
        managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_SpawnAmount_Remaining -= 1;
    }

    public void SpawnEnemyUFO(Vector3 ufoSpawnPosition, float ufoSpeed) 
    {
        // rotation pointing out from planet
        Quaternion randomRotation = Quaternion.LookRotation(Vector3.forward, ufoSpawnPosition - Vector3.zero);

        // spawn ufo
        ufoObject = Instantiate(ufoPrefab, ufoSpawnPosition, randomRotation);
        ufoObject.GetComponent<ura_UFO_Movement>().ufoSpeed = ufoSpeed;

        // spawn residual effect
        ufoResidualEffectObject = Instantiate(ufoResidualEffectPrefab, ufoSpawnPosition, randomRotation);
    }
}
