/*
 * Runs one pooled attacker that, while active, moves along its local up axis each frame.
 * Ven_Attacker_Manager places and activates it through Spawn_Attacker. Reset_Attacker, called here
 * on touching a Defender or by a bullet hit, plays an explosion and parks the attacker back at its
 * start position. Start must run before any reset, because the reset uses the manager references
 * and the position it caches there.
 */
using UnityEngine;

public class Ven_Attacker_Behaviour : MonoBehaviour
{
    private GameObject managerObject;
    private GameObject audioManagerObject;

    public bool isAttackerActive;
    /// <summary>
    /// Captured once in Start; inactive attackers wait here between spawns.
    /// </summary>
    private Vector3 initialPosition;

    public float attacker_MoveSpeed;
    public int attackerScoreValue;

    private GameObject explosionObject;
    public GameObject explosionPrefab;


    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");

        initialPosition = transform.position;        
    }

    // Update is called once per frame
    void Update()
    {
        if (isAttackerActive == true)
        {
            // The spawn rotation makes local up point at the origin, so this carries the attacker
            // straight toward the centre.
            transform.Translate(new Vector3(0f,1f,0f) * Time.deltaTime * attacker_MoveSpeed);
        }        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Defender")
        {
            collision.GetComponent<Ven_Defender_Behaviour>().Destroy_Defender();
            Reset_Attacker();
        }
    }

    public void Spawn_Attacker(Vector3 spawnPosition, Quaternion spawnRotation)
    {
        transform.position = spawnPosition;
        transform.rotation = spawnRotation;
        isAttackerActive = true;
    }

    public void Reset_Attacker()
    {
        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<Ven_AudioList>().clipAttackerExplosion, false, 1.0f);

        explosionObject = Instantiate(explosionPrefab, transform.position, Quaternion.identity);

        // Both ways of ending an attacker go through this reset, so either one shakes the UI.
        managerObject.GetComponent<Ven_Gameplay_Manager>().Trigger_UI_Shake();
        
        transform.position = initialPosition;
        // Clearing the flag returns the attacker to the pool that Ven_Attacker_Manager searches.
        isAttackerActive = false;
    }

    
}
