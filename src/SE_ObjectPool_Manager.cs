/*
 * Creates pools of enemy bullets, player bullets, player rockets and explosions once at Start.
 * Each kind gets its own column at x = -50, -55, -60 and -65, with the items one unit apart along
 * y. The created objects are not kept in a list; other scripts find them in the scene, as the air
 * enemy does by tag.
 */
using UnityEngine;

public class SE_ObjectPool_Manager : MonoBehaviour
{

    public int enemyBullet_Pool_Count;
    private GameObject enemyBulletObject;
    public GameObject enemyBulletPrefab;

    public int playerBullet_Pool_Count;
    private GameObject playerBulletObject;
    public GameObject playerBulletPrefab;

    public int playerRocket_Pool_Count;
    private GameObject playerRocketObject;
    public GameObject playerRocketPrefab;

    public int explosion_Pool_Count;
    private GameObject explosionObject;
    public GameObject explosionPrefab;

    // Start is called before the first frame update
    void Start()
    {
        Create_Pool_Enemy_Bullets(enemyBullet_Pool_Count);
        Create_Pool_Player_Bullets(playerBullet_Pool_Count);
        Create_Pool_Player_Rockets(playerRocket_Pool_Count);
        Create_Pool_Explosions(explosion_Pool_Count);
    }

    private void Create_Pool_Enemy_Bullets(int objectCount)
    {
        for(int i = 0; i < objectCount; i++)
        {
            // With a count of 5, the bullets sit at y = 0 to 4 along x = -50; the field keeps only
            // the last one created.
            enemyBulletObject = Instantiate(enemyBulletPrefab, new Vector3(-50, i, 0), Quaternion.identity);
        }
    }

    private void Create_Pool_Player_Bullets(int objectCount)
    {
        for (int i = 0; i < objectCount; i++)
        {
            playerBulletObject = Instantiate(playerBulletPrefab, new Vector3(-55, i, 0), Quaternion.identity);
        }
    }

    private void Create_Pool_Player_Rockets(int objectCount)
    {
        for (int i = 0; i < objectCount; i++)
        {
            playerRocketObject = Instantiate(playerRocketPrefab, new Vector3(-60, i, 0), Quaternion.identity);
        }
    }

    private void Create_Pool_Explosions(int objectCount)
    {
        for (int i = 0; i < objectCount; i++)
        {
            explosionObject = Instantiate(explosionPrefab, new Vector3(-65, i, 0), Quaternion.identity);
        }
    }
}
