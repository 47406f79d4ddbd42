/*
 * Holds an enemy's type, health and pooling state, and drives its life cycle. A zone calls
 * Start_Spawn_Sequence, and Update waits out a countdown before moving the enemy to spawnPosition
 * and activating it. UpdateEnemyHealth applies damage and redraws the child health bar. At zero
 * health it plays effects, scatters idle pooled XP pickups and lowers the owning zone's count. It
 * then either returns a pooled enemy to its starting place or wrecks a wall.
 */
using UnityEngine;

public class Arc_Enemy_Attributes : MonoBehaviour
{
    /// <summary>
    /// The order matters: the int value of enemyType indexes the zone's count array, so bat through
    /// liche map to 0 through 3.
    /// </summary>
    public enum EnemyType { bat, sentinel, swarm, liche, wall };
    public EnemyType enemyType;

    public bool isPooled;
    public bool isEnemyActive;


    public float enemyHealthMax;
    public float enemyHealthCurrent;

    private GameObject healthBarObject;
    public GameObject healthBarPrefab;

    private GameObject enemyDeathEffectObject;
    public GameObject enemyDeathEffectPrefab;


    public int xpObjectsToSpawn;
    public float xpObjectsScatterRange;


    public GameObject parentSpawnArea;
    private int[] EnemyCountArray;




    public bool isSpawning;
    private float spawnCountdownTimer_Current;
    public float spawnCountdownTimer_Reset;

    /// <summary>
    /// The parking spot for a pooled enemy while idle. It is captured in Start and restored on
    /// death.
    /// </summary>
    private Vector3 initialPosition;
    public Vector3 spawnPosition;

    // Start is called before the first frame update
    void Start()
    {
        spawnCountdownTimer_Current = spawnCountdownTimer_Reset;

        initialPosition = this.gameObject.transform.position;

        enemyHealthCurrent = enemyHealthMax;

        // The bar sits half a unit above the enemy and is parented to it so it follows.
        healthBarObject = Instantiate(healthBarPrefab, transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
        healthBarObject.transform.parent = this.gameObject.transform;

        EnemyCountArray = new int[System.Enum.GetValues(typeof(EnemyType)).Length];
    }

    // Update is called once per frame
    void Update()
    {
        if (isSpawning)
        {
            spawnCountdownTimer_Current = spawnCountdownTimer_Current - Time.deltaTime;
            // The enemy only becomes active after the full delay. Until then it stays where it is,
            // and Spawn_Enemy skips it because isSpawning is true.
            if (spawnCountdownTimer_Current <= 0f)
            {
                transform.position = spawnPosition;

                this.gameObject.GetComponent<Arc_Enemy_Attributes>().isEnemyActive = true;

                isSpawning = false;
                spawnCountdownTimer_Current = spawnCountdownTimer_Reset;
            }
        }
    }

    public void Start_Spawn_Sequence(Vector3 where)
    {
        spawnPosition = where;
        isSpawning = true;
    }

    public void UpdateEnemyHealth(int healthChange)
    {
        // A positive healthChange is damage and a negative one heals. The bar gets the fraction of
        // max, so 30 of 120 gives 0.25.
        enemyHealthCurrent = enemyHealthCurrent - healthChange;
        healthBarObject.GetComponent<Arc_HealthBar_Behaviour>().UpdateHealthBar(enemyHealthCurrent / enemyHealthMax);

        // Health is clamped at zero and the bar is redrawn empty.
        if (enemyHealthCurrent <= 0)
        {
            enemyHealthCurrent = 0;
            healthBarObject.GetComponent<Arc_HealthBar_Behaviour>().UpdateHealthBar(enemyHealthCurrent / enemyHealthMax);

            enemyDeathEffectObject = Instantiate(enemyDeathEffectPrefab, transform.position, Quaternion.identity);

            Camera.main.GetComponent<camera_ScreenShake>().TriggerScreenShake(0.5f, 0.15f);

            if (isPooled)
            {
                // Only pooled enemies are given a parentSpawnArea by a zone, so only they lower
                // its count.
                parentSpawnArea.GetComponent<Arc_Enemy_Zone_Area>().Enemy_Count_Update((int)enemyType, -1);
            }

            GameObject[] pooledXP_Array;
            pooledXP_Array = GameObject.FindGameObjectsWithTag("xp");
            // For each pickup wanted, the first tagged XP object not floating about is activated
            // at a random offset and angle. When none is idle, that pickup is skipped.
            for (int j = 0; j < xpObjectsToSpawn; j++)
            {

                for (int i = 0; i < pooledXP_Array.Length; i++)
                {
                    if (!pooledXP_Array[i].GetComponent<Arc_XP_Behaviour>().isFloatAboutActive)
                    {
                        Vector3 xpScatterPosition = this.gameObject.transform.position + new Vector3(Random.Range(-xpObjectsScatterRange, xpObjectsScatterRange), Random.Range(-xpObjectsScatterRange, xpObjectsScatterRange), 0);
                        Quaternion xpScatterRotation = Quaternion.Euler(0, 0, Random.Range(0, 360));

                        pooledXP_Array[i].GetComponent<Arc_XP_Behaviour>().Activate_XP(xpScatterPosition, xpScatterRotation);

                        break;
                    }
                }
            }

            Destroy_Enemy();
        }
    }

    private void Destroy_Enemy()
    {
        if (isPooled)
        {
            this.gameObject.transform.position = initialPosition;

            enemyHealthCurrent = enemyHealthMax;

            // With health back at max, this redraws the bar at 1, which hides it. It does not
            // re-enter the death branch.
            UpdateEnemyHealth(0);

            isEnemyActive = false;
        }
        else
        {
            // Non-pooled enemies must carry an Arc_Wall_Behaviour. For them, death wrecks the wall
            // instead of resetting.
            this.gameObject.GetComponent<Arc_Wall_Behaviour>().Destroy_Wall();
        }
    }
}
