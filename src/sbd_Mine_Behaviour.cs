/*
 * Runs a single mine that drifts left at mine_Speed after Start applies its name, size, colour and
 * a tinted glow child. When other code calls ExplodeMine, the mine spawns an explosion, passes
 * mine_Hit_Time_Value to the gameplay manager's UpdateTimer, clears isPerfectGame, bounces the
 * camera and destroys itself. DestroyMine is also public, so the mine can be removed without those
 * effects.
 */
using UnityEngine;

public class sbd_Mine_Behaviour : MonoBehaviour
{
    GameObject managerObject;

    float destroyXPosition = 20f;
    

    public int mine_Value;
    public float mine_Speed;
    public float mine_Size;
    public Color mine_Colour;

    public Color mine_Glow_Colour;
    GameObject glowObject;
    public GameObject glowPrefab;

    GameObject explosionObject;
    public GameObject explosionPrefab;

    public float mine_Hit_Time_Value;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        gameObject.name = "Mine";
        // Only x and y take mine_Size; z stays at 1.
        gameObject.transform.localScale = new Vector3(mine_Size, mine_Size, 1);
        gameObject.GetComponent<SpriteRenderer>().color = mine_Colour;
        
        glowObject = Instantiate(glowPrefab, transform.position, Quaternion.identity);
        // Parenting makes the glow follow the mine and be destroyed along with it.
        glowObject.transform.parent = gameObject.transform;
        glowObject.GetComponent<SpriteRenderer>().color = mine_Glow_Colour;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime * mine_Speed);
        if (transform.position.x >= destroyXPosition) DestroyMine();
    }

    public void ExplodeMine()
    {
        explosionObject = Instantiate(explosionPrefab, transform.position, Quaternion.identity);

        // The manager is fetched in Start, so ExplodeMine needs Start to have run first.
        managerObject.GetComponent<sbd_Gameplay_Manager>().UpdateTimer(mine_Hit_Time_Value, 1f);

        managerObject.GetComponent<sbd_Gameplay_Manager>().isPerfectGame = false;
        
        // This bounce (0.75, 0.75) is three times the one a target explosion triggers.
        Camera.main.GetComponent<camera_Bounce>().TriggerCameraBounce( 0.75f, 0.75f);

        DestroyMine();
    }

    public void DestroyMine() 
    {
        Destroy(gameObject);
    }
}
