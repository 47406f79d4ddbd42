/*
 * Handles hits on the planet: an enemy missile or UFO entering its trigger is reset, and the
 * planet is destroyed. DestroyPlanet spawns an explosion, stops the music, plays the death clip
 * and toggles both border panels. It also shows the end text by raising its alpha to 1, sets
 * ura_Gameplay_Manager.isPlanetDestroyed and destroys this object. The flag is checked first, so
 * later calls return early, and ura_HUD_Manager reads it to stop new HUD shakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ura_Planet_Collision : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject planetObject;
    private GameObject planetExplosionObject;

    public GameObject planetExplosionPrefab;
    public Text theEndText;

    public float planetDeathPauseTimer;

    public GameObject topBorderObject;
    public GameObject bottomBorderObject;

    // Start is called before the first frame update
    void Start()
    {
        // MANAGERS
        managerObject = GameObject.FindWithTag("Managers");
        planetObject = GameObject.FindWithTag("planet");

        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The two tags are tested separately.
        if (collision.gameObject.tag == "missileEnemy")
        {
            collision.gameObject.GetComponent<ura_Enemy_Missile_Behaviour>().ResetMissile();
            DestroyPlanet();
        }

        if (collision.gameObject.tag == "ufo")
        {
            collision.gameObject.GetComponent<ura_UFO_Movement>().ResetUFO();
            DestroyPlanet();
        }
    }

    public void DestroyPlanet()
    {
        // A second enemy in the same step finds the planet already destroyed.
        if (managerObject.GetComponent<ura_Gameplay_Manager>().isPlanetDestroyed)
        {
            return;
        }
        // The explosion is placed 2 units toward negative z from the planet.
        Vector3 movedPosition = transform.position + new Vector3(0f,0f,-2.0f);
        planetExplosionObject = Instantiate(planetExplosionPrefab, movedPosition, Quaternion.identity);
        
        // trigger planet destruction sound effect
        AudioManager audioManager = GameObject.FindWithTag("AudioManager").GetComponent<AudioManager>();

        audioManager.musicSource.Stop();
        AudioClip clip = GameObject.FindWithTag("AudioManager").GetComponent<ura_AudioList>().clipPlanetDeathExplosion;
        audioManager.PlaySingle(clip, false, 1f);

        // The HUD manager toggled these panels in at game start, so this second toggle slides them
        // back out.
        topBorderObject.GetComponent<ura_UI_Panel_Position_Toggle>().SlideInOutToggle();
        bottomBorderObject.GetComponent<ura_UI_Panel_Position_Toggle>().SlideInOutToggle();
        
        Color newAlpha = theEndText.color;
        // Only alpha changes, so the text keeps its Inspector colour.
        newAlpha.a = 1.0f;
        theEndText.color = newAlpha;

        managerObject.GetComponent<ura_Gameplay_Manager>().isPlanetDestroyed = true;

        Destroy(gameObject);
    }
}
