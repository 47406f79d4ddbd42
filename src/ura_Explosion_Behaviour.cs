using UnityEngine;

/// <summary>
/// Pooled explosion: grows to maxExplosionSize, fades out, then returns to its spawn position for
/// reuse.
/// </summary>
public class ura_Explosion_Behaviour : MonoBehaviour
{
    GameObject managerObject;
    public bool isPlayerExplosion;
    public bool explosionActive;

    Vector3 initialPosition;
    Color initialColour;

    float explosionScale;
    public float explosionScaleReset, explosionScaleSpeed, explosionRotateSpeed, maxExplosionSize;

    int missileKillmultiplier;

    GameObject enemyExplosionEffectObject;
    public GameObject enemyExplosionEffectPrefab;

    // Start is called before the first frame update
    void Start()
    {
        // The spawn position is the off-screen pool spot that ResetExplosion returns to.
        this.initialPosition = this.transform.position;
        this.initialColour = this.gameObject.GetComponent<SpriteRenderer>().color;
        this.explosionScale = explosionScaleReset;

        this.managerObject = GameObject.FindWithTag("Managers");
    }

    // Update is called once per frame
    // Explosion bounds are visible.
    // Expand explosion size until max size is reached.
    // Reset explosion once transparent.
    void Update()
    {
        if (this.explosionActive)
        {
            //expand explosion
            if (this.explosionScale < this.maxExplosionSize)
            {
                // The collider scales with the transform, so the kill radius grows with the
                // sprite.
                this.explosionScale += Time.deltaTime * this.explosionScaleSpeed;

                //alter circle collider scale to match expanse
                this.transform.localScale = new Vector3(this.explosionScale, this.explosionScale, 1);

                //shift explosion image randomly to aid aesthetics
                float tmpRandomColour = Random.Range(-0.2f, 0.2f);
                // The same offset on r, g and b changes brightness but keeps the hue. The
                // three-argument Color sets alpha to 1, so the sprite stays opaque while it grows.
                Color tmpColour = new Color(this.initialColour.r + tmpRandomColour, this.initialColour.g + tmpRandomColour, this.initialColour.b + tmpRandomColour);
                this.gameObject.GetComponent<SpriteRenderer>().color = tmpColour;
            }

            //Once explosion has reached full expanse reduce the transparency until invisible
            //Then reset.
            if(this.explosionScale >= this.maxExplosionSize)
            {
                Color tmpColour = this.gameObject.GetComponent<SpriteRenderer>().color;
                // Alpha drops by 2 per second, so a fully opaque explosion fades out in 0.5 s.
                tmpColour.a -= Time.deltaTime * 2f;
                this.gameObject.GetComponent<SpriteRenderer>().color = tmpColour;

                //if fully transparent it is reset.
                if (this.gameObject.GetComponent<SpriteRenderer>().color.a <= 0f)
                {
                    ResetExplosion();
                }
            }

            //rotate explosion image to aid aesthetics
            this.transform.Rotate(new Vector3(0, 0, 1) * this.explosionRotateSpeed);
        }
    }

    //Check - Explosion Collider with incoming missile & destroy the missile
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Enemies touching a non-player explosion are left alone.
        if (collision.gameObject.tag == "missileEnemy" || collision.gameObject.tag =="ufo")
        {
            if (isPlayerExplosion == true)
            {
                //check achievement 'n' destroyed missiles in a single explosion
                missileKillmultiplier++;                
                // Achievement 28 is reported on the 4th kill and on every kill after it in the
                // same explosion.
                if(missileKillmultiplier >= 4)
                {
                    if (GameObject.FindWithTag("SteamManager") != null)
                    {
                        this.managerObject.GetComponent<achievement_Manager>().Update_Achievements(28); //n kills in one explosion
                    }
                }

                //Update Rising Score / multiple game score by the missileKillmultiplier
                int tmpScoreUpdate = this.managerObject.GetComponent<ura_Gameplay_Manager>().scoreForEnemyKill * missileKillmultiplier;
                this.managerObject.GetComponent<ura_HUD_Manager>().TriggerRisingScoreUI(collision.gameObject.transform.position, tmpScoreUpdate);
                this.managerObject.GetComponent<ura_Gameplay_Manager>().UpdateGameScore(missileKillmultiplier);

                //Enemy Explosion effect
                enemyExplosionEffectObject = Instantiate(enemyExplosionEffectPrefab, collision.gameObject.transform.position, Quaternion.identity);

                //audio - enemy explosion
                GameObject audioGO = GameObject.FindWithTag("AudioManager");
                AudioClip tmpClip = audioGO.GetComponent<ura_AudioList>().clipEnemyDeath;
                audioGO.GetComponent<AudioManager>().PlaySingle(tmpClip, false, 1f);

                //missile or ufo is reset
                if (collision.gameObject.tag == "missileEnemy")
                {
                    collision.gameObject.GetComponent<ura_Enemy_Missile_Behaviour>().ResetMissile();
                }

                if (collision.gameObject.tag == "ufo")
                {
                    collision.gameObject.GetComponent<ura_UFO_Movement>().ResetUFO();

                    //check achievement 'ufo' destroyed
                    if (GameObject.FindWithTag("SteamManager") != null)
                    {
                        this.managerObject.GetComponent<achievement_Manager>().Update_Achievements(29); //ufo destroyed
                    }
                }
            }
        }
        // A player explosion touching the planet costs 5 shots, with no floor applied, so the
        // count can go below zero.
        if (collision.gameObject.tag == "planet" && isPlayerExplosion == true)//Friendly Fire - planet within the core explosion
        {
            this.managerObject.GetComponent<ura_HUD_Manager>().TriggerFriendlyFireNotification();
            this.managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining -= 5;
            this.managerObject.GetComponent<ura_HUD_Manager>().RefreshAmmo_UI(this.managerObject.GetComponent<ura_Gameplay_Manager>().shotsRemaining);
        }
    }


    /// <summary>
    /// playerExplosion decides whether this explosion scores. The colour becomes the base for the
    /// brightness jitter.
    /// </summary>
    public void ActivateExplosion(Color explosionColour, Vector3 explosionPosition, bool playerExplosion)
    {
        this.isPlayerExplosion = playerExplosion;

        this.explosionActive = true;
        this.initialColour = explosionColour;

        this.transform.position = explosionPosition;
    }

    void ResetExplosion()
    {
        this.transform.position = this.initialPosition;
        this.explosionScale = explosionScaleReset;
        // The multiplier is cleared so that the next activation starts scoring at ×1.
        this.missileKillmultiplier = 0;
        this.isPlayerExplosion = false;
        this.explosionActive = false;        
    }


}
