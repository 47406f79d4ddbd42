/*
 * Moves one pooled enemy bullet. ActivateBullet places and aims it, and Update flies it along its
 * up axis while it is active. ResetBullet sends it back to its start position and marks it
 * inactive, either after it hits the player, which spawns a hit effect, shakes the camera, plays a
 * sound and applies damage, or after it gets 13.5 units from the sky centre.
 */
using UnityEngine;

public class SE_Enemy_Bullet_Behaviour : MonoBehaviour
{
    private GameObject audioManagerObject;
    public bool isBulletActive;

    // hit/miss
    private GameObject hitObject;
    public GameObject hitPrefab;

    // movement
    public int enemyBullet_DamageValue;
    public float enemyBulletSpeed;
    private Vector3 initialPosition;

    // sky detection
    private GameObject skyObject;

    // Start is called before the first frame update
    void Start()
    {
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        // This spawn position becomes the parking spot that ResetBullet returns to, so Start must
        // run before the bullet is first recycled.
        initialPosition = transform.position;
        skyObject = GameObject.FindWithTag("background");
    }

    // Update is called once per frame
    void Update()
    {
        if(isBulletActive == true)
        {
            transform.Translate(new Vector3(0, 1, 0) * Time.deltaTime * enemyBulletSpeed);

            float distanceFromCentreOfSky = Vector3.Distance(transform.position, skyObject.transform.position);
            if (distanceFromCentreOfSky >= 13.5f)
                ResetBullet();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            hitObject = Instantiate(hitPrefab, transform.position, Quaternion.identity);
            Camera.main.GetComponent<camera_ScreenShake>().TriggerScreenShake(0.1f, 0.1f);
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<SE_AudioList>().clipPlayerHit, false, 1f);
            collision.GetComponent<SE_Player_Behaviour>().Inflict_Player_Damage(enemyBullet_DamageValue);
            ResetBullet();
        }
    }

    public void ActivateBullet(Vector3 spawnPosition, Vector3 targetPosition)
    {
        transform.position = spawnPosition;
        // LookRotation with forward as the view axis turns the bullet only in the 2D plane,
        // pointing its up axis from the spawn point toward the target, which Update then follows.
        transform.rotation = Quaternion.LookRotation(Vector3.forward, targetPosition - transform.position);
        isBulletActive = true;
    }
    public void ResetBullet()
    {
        transform.position = initialPosition;
        isBulletActive = false;
    }
}
