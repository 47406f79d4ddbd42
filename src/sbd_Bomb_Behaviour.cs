/*
 * A dropped bomb. On spawn it plays the drop sound, then falls down its local axis until it hits
 * something or passes y = -10. Hitting an object tagged target explodes it and flashes the sky in
 * the good colour. Hitting one tagged mine explodes the mine and flashes the bad colour. Either
 * way it plays the matching explosion sound and destroys itself.
 */
using UnityEngine;

public class sbd_Bomb_Behaviour : MonoBehaviour
{
    public float bomb_MoveSpeed;

    GameObject audioManagerObject;
    GameObject skyObject;
    public Color flashColour_Good;
    public Color flashColour_Bad;

    // Start is called before the first frame update
    void Start()
    {
        // Sky flashes go through the SE_SkyColour on the object tagged background.
        skyObject = GameObject.FindWithTag("background");
        audioManagerObject = GameObject.FindWithTag("AudioManager");

        //SFX
        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<sbd_AudioList>().clipBombDrop, false, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        //Drop bomb down
        gameObject.transform.Translate(Vector3.up * Time.deltaTime * -bomb_MoveSpeed);

        //Destroy bomb
        if (gameObject.transform.position.y <= -10f)
        {
            DestroyBomb();
        }

    }

    /// <summary>
    /// Called by 2D physics on trigger contact. The other object's tag picks the reaction, and any
    /// other tag is ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "target")
        {
            collision.gameObject.GetComponent<sbd_Target_Behaviour>().ExplodeTarget();
            skyObject.GetComponent<SE_SkyColour>().Flash_Sky(flashColour_Good);

            //SFX
            GameObject audioManagerObject = GameObject.FindWithTag("AudioManager");
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<sbd_AudioList>().clipExplosion_Normal, false, 1f);

            DestroyBomb();
        }

        if (collision.gameObject.tag == "mine")
        {
            collision.gameObject.GetComponent<sbd_Mine_Behaviour>().ExplodeMine();
            skyObject.GetComponent<SE_SkyColour>().Flash_Sky(flashColour_Bad);

            //SFX
            GameObject audioManagerObject = GameObject.FindWithTag("AudioManager");
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<sbd_AudioList>().clipExplosion_Big, false, 1f);

            DestroyBomb();
        }
    }

    private void DestroyBomb()
    {
        Destroy(gameObject);
    }


}
