using UnityEngine;

/// <summary>
/// Builds the enemy and bonus pools in Awake, before the managers search for them by tag in Start
/// and Update.
/// </summary>
public class TA_ObjectPool_Manager : MonoBehaviour
{
    // Variables for the enemy pool
    public int enemy_Pool_Count;
    GameObject enemyObject;
    public GameObject enemyPrefab;

    // Variables for the Bonus pool
    public int bonus_Pool_Count;
    GameObject bonusObject;
    public GameObject bonusPrefab;
    
    #region Main Methods
    void Awake()
    {
        // The counts come from the inspector. A count of zero gives an empty pool, so no objects
        // of that kind ever spawn.
        Create_Pool_Enemies(enemy_Pool_Count);
        Create_Pool_Bonuses(bonus_Pool_Count);
    }

    /// <summary>
    /// Creates a pool of enemy objects stored far away and switched on and off when needed
    /// </summary>
    /// <param name="objectCount">The number of objects to create in the pool</param>
    void Create_Pool_Enemies(int objectCount)
    {
        for (int i = 0; i < objectCount; i++)
        {
            // Enemies are parked in a column at x = -100, spaced one unit apart in y.
            enemyObject = Instantiate(enemyPrefab, new Vector3(-100, i, 0), Quaternion.identity);
        }
    }

    /// <summary>
    /// Creates a pool of bonus objects stored far away and switched on and off when needed
    /// </summary>
    /// <param name="objectCount">The number of objects to create in the pool</param>
    void Create_Pool_Bonuses(int objectCount)
    {
        for (int i = 0; i < objectCount; i++)
        {
            // Bonuses are parked in a column at x = -105, next to the enemies.
            bonusObject = Instantiate(bonusPrefab, new Vector3(-105, i, 0), Quaternion.identity);
        }
    }
    #endregion
}
