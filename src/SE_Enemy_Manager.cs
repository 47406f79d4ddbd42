/*
 * Runs three separate countdowns every frame: air waves on a fixed period, a shot from one random
 * enemy at random intervals, and ground obstacles at random intervals. Spawning is handed to the
 * SE_Enemy_Wave_Air_Attack and SE_Enemy_Wave_Ground_Attack components on this same object.
 */
using UnityEngine;

public class SE_Enemy_Manager : MonoBehaviour
{
    private GameObject audioManagerObject;

    // Wave-based spawning
    public float enemyTriggerTimer_Reset;
    private float enemyTriggerTimer_Current;

    // Enemy firing
    public float enemyFiringTriggerTimer_Reset;
    private float enemyFiringTriggerTimer_Current;

    // Enemy obstacle spawning
    public float obstacleTriggerTimer_Reset;
    private float obstacleTriggerTimer_Current;

    // Start is called before the first frame update
    void Start()
    {
        audioManagerObject = GameObject.FindWithTag("AudioManager");

        enemyTriggerTimer_Current = enemyTriggerTimer_Reset;
        // The first shot always comes 5 seconds in, whatever the inspector values are.
        enemyFiringTriggerTimer_Current = 5f;
        obstacleTriggerTimer_Current = obstacleTriggerTimer_Reset;
    }

    // Update is called once per frame
    void Update()
    {
        // air-based enemy spawning
        enemyTriggerTimer_Current -= Time.deltaTime;
        if(enemyTriggerTimer_Current <= 0f)
        {
            Trigger_Enemy_Air();
            enemyTriggerTimer_Current = enemyTriggerTimer_Reset;
        }

        // enemy firing a bullet
        enemyFiringTriggerTimer_Current -= Time.deltaTime;
        if (enemyFiringTriggerTimer_Current <= 0f)
        {
            Trigger_Enemy_Fire();
            // Later shot gaps come from the air-wave period: with enemyTriggerTimer_Reset at 8,
            // the next shot comes 2 to 8 seconds later.
            enemyFiringTriggerTimer_Current = Random.Range(enemyTriggerTimer_Reset * 0.25f, enemyTriggerTimer_Reset);
        }

        // spawning ground based obstacles
        obstacleTriggerTimer_Current -= Time.deltaTime;
        if(obstacleTriggerTimer_Current <= 0f)
        {
            Trigger_Enemy_Ground();
            // The next obstacle comes within 20% of the reset value on either side; a reset of 10
            // gives 8 to 12 seconds.
            obstacleTriggerTimer_Current = Random.Range(obstacleTriggerTimer_Reset * 0.8f, obstacleTriggerTimer_Reset * 1.2f);
        }
    }

    private void Trigger_Enemy_Ground()
    {
        gameObject.GetComponent<SE_Enemy_Wave_Ground_Attack>().Trigger_GroundEnemy();
    }

    private void Trigger_Enemy_Air()
    {
        gameObject.GetComponent<SE_Enemy_Wave_Air_Attack>().Trigger_Air_Attack();
    }

    private void Trigger_Enemy_Fire()
    {
        GameObject[] activeEnemies = GameObject.FindGameObjectsWithTag("Enemy");
        // With no enemies, Random.Range(0, 0) returns 0 and the length check skips the shot, but
        // the firing sound below still plays.
        int fireEnemySelection = Random.Range(0, activeEnemies.Length);
        if(activeEnemies.Length != 0)
            activeEnemies[fireEnemySelection].GetComponent<SE_Enemy_Air_Behaviour>().Enemy_Fire_Bullet();
        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipEnemyFiring, false, 1f);
    }
}
