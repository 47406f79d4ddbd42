/*
 * A pooled obstacle that ww_ObstacleController places and activates. Start records its parking
 * spot. While active, it slides along its own down axis from spawnPosition by a curve evaluated at
 * the controller's shared obstacleLoopTimer, so all active obstacles move in step. On contact with
 * the player, it spawns an explosion, plays a sound, marks the player dead, starts the camera
 * death spin and destroys the player.
 */
using UnityEngine;

public class ww_ObstacleBehaviour : MonoBehaviour
{

    GameObject gameplayManagerObject;
    GameObject audioManagerObject;
    public bool isObstacleActive;
    public AnimationCurve obstacleMovement;
    Vector3 poolPosition;
    public Vector3 spawnPosition;

    GameObject playerDeathExplosionObject;
    public GameObject playerDeathExplosionPrefab;

    // Start is called before the first frame update
    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        // The starting position is taken as the pool spot that Deactivate_Obstacle returns to.
        poolPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        if (isObstacleActive)
        {
            //Set loop using distance between current timer value and start position
            float timerValue = obstacleMovement.Evaluate(gameplayManagerObject.GetComponent<ww_ObstacleController>().obstacleLoopTimer);
            // The controller rotates each obstacle so this axis runs along the radius, e.g. a
            // curve value of 2 puts it 2 units from its spawn point.
            transform.position = spawnPosition + (-transform.up * timerValue);
            
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // One unit nearer the camera than the player, so the explosion draws in front.
            Vector3 explosionPosition = collision.transform.position + new Vector3(0, 0, -1);
            playerDeathExplosionObject = Instantiate(playerDeathExplosionPrefab, explosionPosition, Quaternion.identity);           
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ww_AudioList>().clipDeathExplosion, false, 1f);
            gameplayManagerObject.GetComponent<ww_Gameplay_Manager>().isPlayerAlive = false;
            // The camera gets the player's position before the player object is destroyed on the
            // next line.
            Camera.main.GetComponent<ww_Camera_DeathSpin>().TriggerCameraDeathSpin(collision.transform.position);
            Destroy(collision.gameObject);
        }
    }

    public void Deactivate_Obstacle()
    {
        transform.position = poolPosition;
        isObstacleActive = false;
    }
}
