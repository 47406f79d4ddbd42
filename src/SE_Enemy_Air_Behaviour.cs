/*
 * Drives one air enemy ship. It picks a random sprite at start and, while active, flies along its
 * own up axis. It dies once it is 13.5 units or more from the sky's centre, or when it touches a
 * defender bullet, an explosion or the player. Death spawns explosion, damage-zone, shockwave and
 * debris prefabs, plays a sound, shakes the camera and the ammo UI, and destroys the ship. Firing
 * is driven from outside through Enemy_Fire_Bullet, which reuses the first inactive bullet found
 * in the scene.
 */
using UnityEngine;

public class SE_Enemy_Air_Behaviour : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject audioManagerObject;
    private GameObject skyObject;

    // sprites and movement
    public Sprite[] shipSprites;
    public bool isEnemyActive;
    public float enemyMoveSpeed;
    public int damageOnDirectCollision;

    // explosions
    private GameObject explosionObject;
    public GameObject explosionPrefab;
    private GameObject explosionCollisionObject;
    public GameObject explosionCollisionPrefab;
    private GameObject debrisObject;
    public GameObject debrisPrefab;
    private GameObject shockwaveObject;
    public GameObject shockwavePrefab;


    // bullets
    private GameObject enemyBulletArrayObject;
    public GameObject[] enemyBulletArrayPrefab;

    // sky detection
    private float distanceFromCentreOfSky;

    private void Awake()
    {
        // Unparenting in Awake keeps the ship alive when the pattern object it was instantiated
        // under is destroyed, since destroying a parent also destroys its children.
        transform.parent = null;
    }

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        skyObject = GameObject.FindWithTag("background");

        // The int overload of Random.Range excludes the maximum, so any index from 0 to Length-1
        // can be picked; an empty shipSprites array makes the lookup throw.
        int spriteSelect = Random.Range(0, shipSprites.Length);
        gameObject.GetComponent<SpriteRenderer>().sprite = shipSprites[spriteSelect];
    }

    // Update is called once per frame
    void Update()
    {
        if (isEnemyActive)
        {
            // Translate works in local space by default, so the ship travels the way its spawn
            // rotation points.
            transform.Translate(new Vector3(0, 1, 0) * Time.deltaTime * enemyMoveSpeed);

            distanceFromCentreOfSky = Vector3.Distance(transform.position, skyObject.transform.position);
            // This is the same 13.5 radius the enemy bullets use, but here leaving the sky runs
            // the full KillEnemy effects and sound.
            if (distanceFromCentreOfSky >= 13.5f)
                KillEnemy();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Bullets, rocket explosions and the player all destroy the ship and award 10 points,
        // including a player collision. A ship already killed this frame is not counted again.
        if (isEnemyActive && (collision.tag == "defenderBullet" || collision.tag == "explosion" || collision.tag == "Player"))
        {
            // A rocket explosion is credited with the kill through its own counter before the
            // shared score and death steps below.
            if (collision.tag == "explosion")
                collision.GetComponent<SE_Player_Rocket_Explosion_Behaviour>().Update_KillCount();
            if (collision.tag == "Player")
                collision.GetComponent<SE_Player_Behaviour>().Inflict_Player_Damage(damageOnDirectCollision);
            // This hit sound plays in addition to the death sound that KillEnemy plays.
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipEnemyHitExplosion, false, 1f);
            managerObject.GetComponent<SE_Gameplay_Manager>().Update_GameScore(10);
            KillEnemy();
        }
    }

    public void Enemy_Fire_Bullet()
    {
        // The array is refilled at each call with every attackerBullet-tagged object in the scene,
        // so it holds live bullets, not prefabs.
        enemyBulletArrayPrefab = GameObject.FindGameObjectsWithTag("attackerBullet");
        for (int i = 0; i < enemyBulletArrayPrefab.Length; i++)
        {
            if (enemyBulletArrayPrefab[i].GetComponent<SE_Enemy_Bullet_Behaviour>().isBulletActive == false)
            {
                Vector3 moveTowardsLocation;
                // The target is one unit along the ship's up axis, so the bullet is aimed the way
                // the ship faces; if every bullet is active, nothing is fired.
                moveTowardsLocation = transform.position + transform.up;

                enemyBulletArrayPrefab[i].GetComponent<SE_Enemy_Bullet_Behaviour>().ActivateBullet(transform.position, moveTowardsLocation);
                break;
            }
        }
    }

    public void KillEnemy()
    {
        explosionObject = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
        explosionCollisionObject = Instantiate(explosionCollisionPrefab, transform.position, Quaternion.identity);
        shockwaveObject = Instantiate(shockwavePrefab, transform.position, Quaternion.identity);
        debrisObject = Instantiate(debrisPrefab, transform.position, Quaternion.identity);
        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipEnemyDeathExplosion, false, 1f);

        Camera.main.GetComponent<camera_ScreenShake>().TriggerScreenShake(0.5f, 0.5f);
        foreach (GameObject ammoUI in GameObject.FindGameObjectsWithTag("ammoUI"))
        {
            ammoUI.GetComponent<Ven_UI_Shake>().TriggerUIShake(0.5f, 20f);
        }

        // ResetEnemy clears isEnemyActive before Destroy, which only takes effect at frame end, so
        // later triggers in the same frame fail the active check and are not scored again.
        ResetEnemy();
    }

    public void ResetEnemy()
    {
        isEnemyActive = false;
        Destroy(gameObject);
    }
}
