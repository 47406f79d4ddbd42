using UnityEngine;

/// <summary>
/// Makes a UFO fire accurate missiles from its own position at a fixed interval, only while the
/// wave still has spawns left.
/// </summary>
public class ura_UFO_FiringSequence : MonoBehaviour
{
    GameObject managerObject;

    float firingTimer;
    public float firingTimerReset;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        firingTimer = firingTimerReset;
    }

    // Update is called once per frame
    void Update()
    {
        // only fire during main wave
        if (managerObject.GetComponent<ura_Gameplay_Manager>().isPlanetDestroyed == false && managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_SpawnAmount_Remaining > 0)
        {
            firingTimer -= Time.deltaTime;
            if (firingTimer <= 0)
            {
                Vector3 ufoMissileSpawnPosition = this.transform.position;

                // If the pool has no idle missile this shot is lost, but the timer still resets.
                managerObject.GetComponent<ura_Enemy_Manager>().SpawnEnemyMissile(ufoMissileSpawnPosition, false, true);

                firingTimer = firingTimerReset;
            }
        }
    }
}
