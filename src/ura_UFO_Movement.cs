using UnityEngine;

/// <summary>
/// Circles the planet while the orbit radius slowly shrinks, then drifts outward once the wave and
/// the player's shots are used up.
/// </summary>
public class ura_UFO_Movement : MonoBehaviour
{
    GameObject playerObject;
    GameObject managerObject;

    public float ufoSpeed;

    public float ufoOrbitRadius;
    public float ufoOrbitSpeed;

    Vector3 screenTopLeftCornerInWorld;
    Vector3 screenBottomRightCornerInWorld;
    bool isOnScreen;

    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.FindWithTag("planet");

        managerObject = GameObject.FindWithTag("Managers");

        screenTopLeftCornerInWorld = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0));
        screenBottomRightCornerInWorld = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));

        isOnScreen = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (managerObject.GetComponent<ura_Gameplay_Manager>().isPlanetDestroyed == false)
        {
            // ufoSpeed is in degrees per second around the planet.
            transform.RotateAround(playerObject.transform.position, Vector3.forward, ufoSpeed * Time.deltaTime);
        }

        // shrink orbit radius and move towards it
        ufoOrbitRadius -= Time.deltaTime * ufoOrbitSpeed;
        // The target point lies on the shrinking radius along the current direction from the world
        // origin.
        Vector3 ufoOrbitMove = (transform.position - Vector3.zero).normalized * ufoOrbitRadius;
        // The radial speed is capped at 2 units per second.
        transform.position = Vector3.MoveTowards(transform.position, ufoOrbitMove, (Time.deltaTime * 2));

        // orbit away if all missiles fired, and none left in inventory
        if (managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_SpawnAmount_Remaining <= 0 && managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining <= 0) 
        {
            // This outweighs the shrink whenever ufoOrbitSpeed is below 5, so the UFO moves
            // outward.
            ufoOrbitRadius += Time.deltaTime * 5;
        }

        // check if out of bounds of view
        if (transform.position.y > screenTopLeftCornerInWorld.y + 1 || 
            transform.position.y < screenBottomRightCornerInWorld.y - 1)
        {
            isOnScreen = false;
        }

        if (!isOnScreen)
        {
            ResetUFO();
        }
    }

    public void ResetUFO()
    {
        Destroy(gameObject);
    }
}
