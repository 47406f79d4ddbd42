using UnityEngine;

public class SE_Enemy_Wave_Air_Attack : MonoBehaviour
{
    private GameObject managerObject;

    // spawn object
    public GameObject[] enemyAir_SpawnPoint;
    private GameObject enemy_Air_Object;
    public GameObject enemy_Air_Prefab;

    // spawn pattern object
    private GameObject enemy_Spawn_Pattern_Object;
    public GameObject[] enemy_Spawn_Pattern_Prefab;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
    }


    public void Trigger_Air_Attack()
    {
        // select which attack pattern is used based on the current wave count
        // this ensures the additional patterns added later on appear after the player wins enough rounds
        int attackPatternCap = managerObject.GetComponent<SE_Gameplay_Manager>().waveCount;
        if (attackPatternCap > enemy_Spawn_Pattern_Prefab.Length)
            attackPatternCap = enemy_Spawn_Pattern_Prefab.Length;
        // With waveCount 0 the range is (0, 0), which returns 0, so the first pattern is used.
        int spawnPatternSelection = Random.Range(0, attackPatternCap);

        // select which spawn point from center to enemy
        int spawnPointSelection = Random.Range(0, enemyAir_SpawnPoint.Length);

        // rotate direction from the spawn point
        float facingDirection = Random.Range(-30f, 30f);
        enemy_Spawn_Pattern_Object = Instantiate(enemy_Spawn_Pattern_Prefab[spawnPatternSelection],
            enemyAir_SpawnPoint[spawnPointSelection].transform.position,
            enemyAir_SpawnPoint[spawnPointSelection].transform.rotation * Quaternion.Euler(0f, 0f, facingDirection));
        // The pattern is only a carrier; its ships detach in Awake and survive this destroy.
        Destroy(enemy_Spawn_Pattern_Object);
    }
}
