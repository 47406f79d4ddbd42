using UnityEngine;

public class ura_Player_Missile_Behaviour : MonoBehaviour
{
    GameObject managerObject;

    bool createExplosion;

    Vector3 initialPosition;

    public bool missileActive;
    public Vector3 missileTargetPosition;

    //missile travel and rotation speeds
    public float missileMoveSpeed;

    GameObject explosionObject;
    public GameObject explosionPrefab;

    void Start()
    {
        this.initialPosition = this.transform.position;
        this.managerObject = GameObject.FindWithTag("Managers");

        this.missileActive = false; //not visible on screen
    }

    /*
    Missile:    spawn point is the planet
    Missile:    travels to the crosshair target world space coordinates
    Missile:    on arrival activates a pooled explosion and returns home (offscreen, out of sight)
    */
    void Update()
    {
        if (this.missileActive)
        {
            // MoveTowards never overshoots and ends exactly on the target, so the equality check
            // below does become true.
            this.transform.position = Vector3.MoveTowards(this.transform.position, this.missileTargetPosition, Time.deltaTime * this.missileMoveSpeed);

            if (this.transform.position == this.missileTargetPosition)
            {
                GameObject[] tmpObjs = GameObject.FindGameObjectsWithTag("explosion");
                for (int counter = 0; counter < tmpObjs.Length; counter++)
                {
                    // If all 20 explosions are busy, no explosion is made, but the missile still
                    // resets.
                    if (tmpObjs[counter].GetComponent<ura_Explosion_Behaviour>().explosionActive == false)
                    {
                        // This value is passed as the playerExplosion flag, which makes these
                        // explosions score.
                        createExplosion = true;

                        //aesthetic explosion effect with a randomly chosen clip
                        GameObject audioGO = GameObject.FindWithTag("AudioManager");
                        int tmpClipNumber = Random.Range(0, audioGO.GetComponent<ura_AudioList>().clipMissileExplosion.Length);
                        AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipMissileExplosion[tmpClipNumber];
                        audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);

                        //screen shake
                        this.managerObject.GetComponent<ura_HUD_Manager>().NegativeUIResponse(1f, 7.5f, false);

                        tmpObjs[counter].GetComponent<ura_Explosion_Behaviour>().ActivateExplosion(this.gameObject.GetComponent<SpriteRenderer>().color, this.transform.position, this.createExplosion);
                        break;
                    }
                }

                //reset missile position
                ResetMissile();
            }
        }
    }

    public void ActivateMissile(Vector3 spawnLocation, Vector3 missileTarget)
    {
        this.transform.position = spawnLocation;
        this.missileTargetPosition = missileTarget;
        // LookRotation with forward set to +z turns the sprite's up axis toward the target.
        this.gameObject.transform.rotation = Quaternion.LookRotation(Vector3.forward, this.missileTargetPosition - this.gameObject.transform.position);
        this.missileActive = true;
    }

    /// <summary>
    /// Returns the missile to its off-screen spawn spot. missileActive false makes it free for the
    /// launcher to reuse.
    /// </summary>
    public void ResetMissile()
    {
        //make missile sprite invisible
        this.missileActive = false;

        //reset position back to initial for next object pool call
        this.transform.position = this.initialPosition;        
    }

}
