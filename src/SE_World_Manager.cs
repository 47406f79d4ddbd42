/*
 * Scatters clouds around originPosition at Start. Each cloud gets a random point on a circle, a
 * random depth and sprite, and a rotation that points its local up away from the centre.
 */
using UnityEngine;

public class SE_World_Manager : MonoBehaviour
{
    public Vector3 originPosition;

    [Header("Clouds")]
    public int numberOfClouds;
    private GameObject cloudObject;
    public GameObject cloudPrefab;
    public Sprite[] cloudSprites;
    public float cloudAltitude;

    [Header("Trees")]
    public int numberOfTrees;
    private GameObject treeObject;
    public GameObject treePrefab;
    public Sprite[] treeSprites;
    public float treeHeightPos;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < numberOfClouds; i++)
        {
            // The radius ranges from 3.5 below to 0.75 above cloudAltitude.
            float circleRadius = cloudAltitude + Random.Range(-3.5f, 0.75f);

            Vector3 spawnPos = RandomCircle(originPosition, circleRadius);
            // The integer overload excludes its maximum, so z is -1, 0 or 1.
            spawnPos.z = Random.Range(-1, 2);
            Quaternion lookRot = Quaternion.LookRotation(Vector3.forward, spawnPos - originPosition);

            cloudObject = Instantiate(cloudPrefab, spawnPos, lookRot);

            //Randomise cloud
            int randomSprite = Random.Range(0, cloudSprites.Length);
            cloudObject.GetComponent<SpriteRenderer>().sprite = cloudSprites[randomSprite];
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private Vector3 RandomCircle(Vector3 center, float radius)
    {
        // The angle is in degrees, measured from straight up: x uses sine and y uses cosine. An
        // angle of 90 with radius 10 puts the point 10 units right of the centre.
        float ang = Random.value * 360;
        Vector3 pos;
        pos.x = center.x + radius * Mathf.Sin(ang * Mathf.Deg2Rad);
        pos.y = center.y + radius * Mathf.Cos(ang * Mathf.Deg2Rad);
        pos.z = center.z;
        return pos;
    }
}
