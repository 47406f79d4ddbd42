/*
 * Controls one pooled enemy missile. It sits parked and inactive until ActivateMissile moves it to
 * a spawn point, aims its local up at the target and sets it moving. It then flies along that axis
 * until it has entered and then left the camera view, or until it splits near the planet, and
 * ResetMissile parks it again. ura_Enemy_Manager sets isSplitterMissile and missileMoveSpeed right
 * after activation. The screen corners are computed once in Start, so later camera moves are not
 * reflected.
 */
using UnityEngine;

public class ura_Enemy_Missile_Behaviour : MonoBehaviour
{
    GameObject managerObject;

    bool createExplosion;

    Vector3 initialPosition;

    public bool missileActive;
    public Vector3 missileTargetPosition;
    public float missileMoveSpeed;

    GameObject trailObject;
    public GameObject trailPrefab;

    // accuracy control
    public float accuracyVariation;
    
    // splitter control
    public bool isSplitterMissile;
    public float missileSplitMagnitude;

    Vector3 screenTopLeftCornerInWorld;
    Vector3 screenBottomRightCornerInWorld;
    bool isOnScreen;

    // Start is called before the first frame update
    void Start()
    {
        // The park position is wherever the missile was instantiated; ResetMissile returns here.
        initialPosition = transform.position;

        managerObject = GameObject.FindWithTag("Managers");

        missileActive = false;

        trailObject = Instantiate(trailPrefab, transform.position, Quaternion.identity);
        trailObject.transform.parent = gameObject.transform;
        trailObject.GetComponent<ParticleSystem>().Play();

        screenTopLeftCornerInWorld = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0));
        screenBottomRightCornerInWorld = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
    }

    // Update is called once per frame
    void Update()
    {
        if (missileActive == true)
        {
            // ActivateMissile's rotation makes local up the flight direction.
            transform.Translate(Vector3.up * Time.deltaTime * missileMoveSpeed);

            // check if move within view bounds
            if (!isOnScreen && 
                transform.position.x > screenTopLeftCornerInWorld.x &&
                transform.position.x < screenBottomRightCornerInWorld.x &&
                transform.position.y < screenTopLeftCornerInWorld.y &&
                transform.position.y > screenBottomRightCornerInWorld.y)
            {
                isOnScreen = true;
            }

            // check if out of bounds of view
            if (isOnScreen)
            {
                // The one-unit margin lets the missile fully leave the view before it is parked.
                if (transform.position.x < screenTopLeftCornerInWorld.x - 1 ||
                transform.position.x > screenBottomRightCornerInWorld.x + 1 ||
                transform.position.y > screenTopLeftCornerInWorld.y + 1 ||
                transform.position.y < screenBottomRightCornerInWorld.y - 1)
                {
                    ResetMissile();
                }
            }
        }

        if ((isSplitterMissile == true) && (managerObject.GetComponent<ura_Gameplay_Manager>().isPlanetDestroyed == false)) 
        {
            // Within 12 units of the planet, a splitter breaks apart, but only while the planet
            // still exists.
            if (Vector3.Distance(transform.position, GameObject.FindWithTag("planet").transform.position) < 12) 
            {
                ActivateMissileSplit();
            }
        }
    }

    public void ActivateMissile(Vector3 spawnLocation, Vector3 missileTarget, bool isMissileAccurate)
    {
        transform.position = spawnLocation;

        missileTargetPosition = missileTarget;

        // The offset on each axis is up to accuracyVariation times missileSplitMagnitude, e.g. 2
        // and 1.5 give up to ±3.
        float accuracyVariationX = Random.Range(-accuracyVariation, accuracyVariation) * missileSplitMagnitude;
        float accuracyVariationY = Random.Range(-accuracyVariation, accuracyVariation) * missileSplitMagnitude;
        if (!isMissileAccurate) 
        {
            missileTargetPosition = missileTargetPosition + new Vector3(accuracyVariationX, accuracyVariationY, 0);
        }

        // With forward fixed as Vector3.forward, LookRotation turns local up toward the target in
        // the x-y plane.
        gameObject.transform.rotation = Quaternion.LookRotation(Vector3.forward, missileTargetPosition - gameObject.transform.position);
  
        missileActive = true;
    }

    public void ResetMissile() 
    {
        missileActive = false;
        transform.position = initialPosition;
        // Clearing isOnScreen means the next flight must enter the view again before it can be
        // reset by leaving it.
        isOnScreen = false;
    }

    public void ActivateMissileSplit()
    {
        for (int i = 0; i < 3; i++) 
        {
            // This missile is still active, so the manager draws the three non-splitting,
            // inaccurate missiles from other pooled objects; each one lowers the wave's remaining
            // count, and fewer than three appear if the pool runs short.
            managerObject.GetComponent<ura_Enemy_Manager>().SpawnEnemyMissile(transform.position, false, false);
        }

        // The reset comes after spawning, so the children start from this missile's current
        // position.
        ResetMissile();
    }
}
