/*
 * Tracks whether a building plot is unlocked by the player's XP level and, once built, swaps the
 * plot for its building. The manager is found by tag in Start, so UnlockBuilding_Check needs Start
 * to have run first. SpawnBuilding is reached from the action button: it shows the building, then
 * turns off the plot's collider and sprites and shakes the camera.
 */
using UnityEngine;

public class Arc_Building_Site_Behaviour : MonoBehaviour
{
    private GameObject managerObject;

    public bool isBuildingUnlocked;
    public int building_UnlockLevel;
    public enum BuildingDefiniton { Temple, LookoutTower, Campfire, Cauldron }
    public BuildingDefiniton buildingDefinition;

    public GameObject lockedIconObject;
    public GameObject buildingToSpawn;
    private GameObject building_SpawnEffect_Object;
    public GameObject building_SpawnEffect_Prefab;
    public GameObject disableCollision;
    public GameObject disableLockSprite;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
    }

    public void UnlockBuilding_Check()
    {
        if (isBuildingUnlocked == false)
        {
            // The plot unlocks once the player's level reaches the threshold: with
            // building_UnlockLevel 3, XP level 3 or above passes and level 2 does not. The outer
            // flag stops the unlock effect from spawning twice.
            if (building_UnlockLevel <= managerObject.GetComponent<Arc_Gameplay_Manager>().player_XP_Level)
            {
                // Hide locked icon
                lockedIconObject.SetActive(false);

                // Instantiate unlock effect
                building_SpawnEffect_Object = Instantiate(building_SpawnEffect_Prefab, transform.position, Quaternion.identity);

                // Update flag
                isBuildingUnlocked = true;
            }
        }
    }

    public void SpawnBuilding()
    {
        buildingToSpawn.SetActive(true);
        DisableBuildingPlot();
        Camera.main.GetComponent<camera_ScreenShake>().TriggerScreenShake(0.05f, 2.0f);
    }

    private void DisableBuildingPlot()
    {
        disableCollision.GetComponent<BoxCollider2D>().enabled = false;
        disableLockSprite.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }


}
