/*
 * Drives one target. In Start it copies a randomly chosen database entry into its own fields,
 * sprite, glow colour and particle colours, and then it drifts left each frame until it passes x =
 * -20, where it is destroyed. When ExplodeTarget is called, it spawns a tinted explosion and a
 * fading debris cloud, hands its position, value and colour to the gameplay manager's
 * UpdateScores, gives the camera a light bounce and destroys itself.
 */
using UnityEngine;

public class sbd_Target_Behaviour : MonoBehaviour
{
    float destroyXPosition = -20f;

    GameObject managerObject;
    
    public bool isMine;
    public int value;
    public float moveSpeed;
    public Color flowerColour;

    public GameObject glowObject;
    public GameObject cloudObject;
    public GameObject trailObject;

    GameObject explosionObject;
    public GameObject explosionPrefab;

    GameObject debrisCloudObject;
    public GameObject debrisCloudPrefab;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        // The int overload of Random.Range excludes the upper bound, so 3 entries give an index of
        // 0 to 2; an empty array gives 0, which is out of range, so the database needs at least
        // one entry.
        int tmpRandomTarget = Random.Range(0, managerObject.GetComponent<sbd_Target_Database>().targetElements.Length);
        gameObject.name = managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Name;
        value = managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Value;
        moveSpeed = managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Speed;
        // The entry's size is applied to x and y alike, with z left at 1.
        transform.localScale = new Vector3(managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Size, managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Size, 1f);
        flowerColour = managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Colour;
        
        gameObject.GetComponent<SpriteRenderer>().sprite = managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Sprite;
        glowObject.GetComponent<SpriteRenderer>().color = managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Colour;
        
        // MainModule is a struct that writes through to its particle system, so setting startColor
        // on this local copy changes the cloud.
        var cloudParticleSystem = cloudObject.GetComponent<ParticleSystem>().main;
        cloudParticleSystem.startColor = managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Colour;
        

        var trailParticleSystem = trailObject.GetComponent<ParticleSystem>().main;
        trailParticleSystem.startColor = managerObject.GetComponent<sbd_Target_Database>().targetElements[tmpRandomTarget].target_Colour;
    }

    // Update is called once per frame
    void Update()
    {
        // The target moves at moveSpeed units per second; spawned at x = 19, it covers about 39
        // units before removal.
        transform.Translate(Vector3.left * Time.deltaTime * moveSpeed);
        if (transform.position.x <= destroyXPosition) DestroyTarget();
    }

    public void ExplodeTarget()
    {
        explosionObject = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
        ParticleSystem.MainModule explosionParticleSystem = explosionObject.GetComponent<ParticleSystem>().main;
        explosionParticleSystem.startColor = flowerColour;

        // The debris cloud is offset by 1 on z from the target.
        debrisCloudObject = Instantiate(debrisCloudPrefab, transform.position + new Vector3(0f, 0f, 1f), Quaternion.identity);
        debrisCloudObject.GetComponent<simpleFade>().startingColour = flowerColour;
        Color tmpColour = flowerColour;
        // The fade ends on the same hue with alpha 0, so the cloud fades out without shifting
        // colour.
        tmpColour.a = 0;
        debrisCloudObject.GetComponent<simpleFade>().targetColour = tmpColour;

        // This call must come before DestroyTarget, because it reads transform.position.
        managerObject.GetComponent<sbd_Gameplay_Manager>().UpdateScores(transform.position, value, flowerColour);
        
        Camera.main.GetComponent<camera_Bounce>().TriggerCameraBounce(0.25f, 0.25f);
        DestroyTarget();
    }

    public void DestroyTarget() 
    {
        Destroy(gameObject);
    }
}
