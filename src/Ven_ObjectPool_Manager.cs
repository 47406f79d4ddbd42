using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the Defender Bullet and Attacker pools once, in Awake, so that other scripts' Start
/// methods can already find the instances.
/// </summary>
public class Ven_ObjectPool_Manager : MonoBehaviour
{
    // Variables for the Defender Bullets
    public int defenderBullet_Pool_Count;
    GameObject defenderBulletObject;
    public GameObject defenderBulletPrefab;

    // Variables for the Attacker
    public int attacker_Pool_Count;
    GameObject attackerObject;
    public GameObject attackerPrefab;

    #region Main Methods
    void Awake()
    {
        // Bullets are created first and attackers second. Each pool count is read from the
        // inspector, and a count of zero or less creates nothing.
        Create_Pool_Defender_Bullets(defenderBullet_Pool_Count);
        Create_Pool_Attacker(attacker_Pool_Count);
    }

    /// <summary>
    /// Creates a pool of Defender Bullet objects
    /// </summary>
    /// <param name="objectCount">Number of objects to create in pool</param>
    void Create_Pool_Defender_Bullets(int objectCount)
    {
        for (int i = 0; i < objectCount; i++)
        {
            // Each instance is parked off screen at x = -100, one unit apart in y, so that pooled
            // objects never overlap. For example, the fifth bullet sits at (-100, 4, 0).
            defenderBulletObject = Instantiate(defenderBulletPrefab, new Vector3(-100, i, 0), Quaternion.identity);
        }
    }

    /// <summary>
    /// Creates a pool of Attacker objects
    /// </summary>
    /// <param name="objectCount">Number of objects to create in pool</param>
    void Create_Pool_Attacker(int objectCount)
    {
        for (int i = 0; i < objectCount; i++)
        {
            // Attackers are parked at x = -105, a separate column from the bullets at -100.
            attackerObject = Instantiate(attackerPrefab, new Vector3(-105, i, 0), Quaternion.identity);
        }
    }
    #endregion
}
