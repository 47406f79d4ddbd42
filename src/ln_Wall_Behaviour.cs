using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A pooled wall that moves left while active; a missile with the same name destroys it for score,
/// any other name resets the multiplier.
/// </summary>
public class ln_Wall_Behaviour : MonoBehaviour
{
    // Main Components
    GameObject gameplayManagerObject;
    GameObject audioManagerObject;
    GameObject multiplierEffectsManagerObject;

    // Colour variables
    public Color wallColorReference; // Used to create corresponding colour explosion FX

    // Movement variables
    Vector3 initialPosition;
    public bool wallStateActive;
    public float wallMoveSpeed;

    // Explosion FX
    GameObject explosionShockwaveObject;
    public GameObject explosionShockwavePrefab;
    GameObject explosionParticlesObject;
    public GameObject explosionParticlesPrefab;

    // Rising Score UI
    int risingScoreAmount;
    public GameObject textPrefab;
    GameObject wallImpactEffectObject;
    public GameObject wallImpactEffectPrefab;

    // Start is called before the first frame update
    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("GameplayManager");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        multiplierEffectsManagerObject = GameObject.FindWithTag("MultiplierEffectsManager");

        // This position is the pool slot the wall returns to when deactivated.
        initialPosition = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (wallStateActive == true)
        {
            // Movement
            this.transform.Translate(Vector3.left * Time.deltaTime * wallMoveSpeed);

            // Destruction
            if (this.transform.position.x <= -12)
            {
                // Walls that pass x = -12 explode like a hit, but give no score.
                DeactivateWall();
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // If wall collides with ground
        if (collision.gameObject.tag == "ground")
        {
            // Spawn sparks and parent to individual
            wallImpactEffectObject = Instantiate(wallImpactEffectPrefab, this.transform.position, Quaternion.identity);
            // The sparks are parented to the wall, so they follow it, including its return to the
            // start position.
            wallImpactEffectObject.transform.parent = this.gameObject.transform;
        }
    }

    private void OnTriggerEnter2D(Collider2D otherObject)
    {
        // If wall collides with any missile
        if (otherObject.gameObject.tag == "missile")
        {
            // Check for matching elements
            if (this.gameObject.name == otherObject.gameObject.name)
            {
                // Wall destroyed

                // Play wall explosion sound
                audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ln_AudioList>().clipWallExplosion);

                // Score update
                risingScoreAmount = gameplayManagerObject.GetComponent<ln_Gameplay_Manager>().wallDestroyedScore * gameplayManagerObject.GetComponent<ln_Gameplay_Manager>().multiplierScore;
                // Score uses the multiplier before the increment below, so the hit that raises it
                // scores at the old value.
                gameplayManagerObject.GetComponent<ln_Gameplay_Manager>().gameScore += risingScoreAmount;
                gameplayManagerObject.GetComponent<ln_Gameplay_Manager>().GameScoreUpdate();

                // Create rising score UI at wall's position
                TriggerRisingScoreUI();

                // Increase missile multiplier
                multiplierEffectsManagerObject.GetComponent<ln_Multiplier_Effects_Manager>().Increment_Multiplier();

                // Update walls destroyed counter
                gameplayManagerObject.GetComponent<ln_Gameplay_Manager>().wallsDestroyedCounter += 1;

                // Deactivate Wall
                DeactivateWall();
            }
            else if (this.gameObject.name != otherObject.gameObject.name)
            {
                // Wall impact spark trigger
                this.gameObject.transform.GetChild(0).gameObject.GetComponent<ln_Wall_Flash_Behaviour>().wallFlashAlpha = 1;

                // Play wall bounce sound
                audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ln_AudioList>().clipWallImpact);

                // Reset missile multiplier to base value
                multiplierEffectsManagerObject.GetComponent<ln_Multiplier_Effects_Manager>().Reset_Multiplier();
            }

            // Missile is not destroyed by wall (in either elemental colour-coded combinations)
            otherObject.gameObject.GetComponent<ln_Missile_Behaviour>().DeactivateMissile();
        }

        // If wall collides with player death explosion
        if (otherObject.gameObject.tag == "PlayerDeathExplosion")
        {
            // Walls hit by the death explosion are cleared but not scored.
            DeactivateWall();
        }
    }

    /// <summary>
    /// Plays coloured explosion effects at the wall, then returns it to its start position
    /// inactive.
    /// </summary>
    public void DeactivateWall()
    {
        // Create explosion FX
        explosionShockwaveObject = Instantiate(explosionShockwavePrefab, this.transform.position, Quaternion.identity);
        explosionShockwaveObject.GetComponent<SpriteRenderer>().color = wallColorReference;

        explosionParticlesObject = Instantiate(explosionParticlesPrefab, this.transform.position, Quaternion.identity);
        var mainParticle = explosionParticlesObject.GetComponent<ParticleSystem>().main;
        mainParticle.startColor = wallColorReference;

        // Reset position and set back to inactive
        wallStateActive = false;
        this.transform.position = initialPosition;
        // Zero gravity and velocity keep the parked wall still until it is reused.
        this.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
        this.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero; // Prevents wall drifting whilst inactive
    }

    void TriggerRisingScoreUI()
    {
        // Find wall position in 3D world
        Vector3 wallWorldPosition = this.transform.position;

        // Find UI element from wall position, via camera
        Vector3 hudWorldPosition = Camera.main.WorldToViewportPoint(wallWorldPosition);

        // Children Canvas from the HUD
        GameObject hudCanvasObject = GameObject.Find("Canvas");

        // Calculate camera aspect ratio for different resolutions
        RectTransform canvasRect = hudCanvasObject.GetComponent<RectTransform>();
        // For example, a 1920 by 1080 canvas gives a ratio of about 1.78.
        float canvasRatioX = canvasRect.sizeDelta.x / canvasRect.sizeDelta.y;

        // Calculate screen convertion scale (based on Orthographic mode)
        float screenScale = (Camera.main.orthographicSize * 2);

        // Apply position to final UI object
        float posX = (((hudWorldPosition.x * screenScale) - (screenScale / 2)) * canvasRatioX);
        float posY = ((hudWorldPosition.y * screenScale) - (screenScale / 2));
        Vector3 hudUIPosition = new Vector3(posX, posY, 0);

        // Instantiate UI instance
        GameObject hudTextInstance = Instantiate(textPrefab);

        // Set Canvas as the parent to the UI instance
        hudTextInstance.transform.SetParent(hudCanvasObject.transform, false);

        // Set position
        hudTextInstance.GetComponent<RectTransform>().position = hudUIPosition;

        // Change points text
        hudTextInstance.transform.GetChild(0).gameObject.GetComponent<Text>().text = risingScoreAmount.ToString("f0");
    }
}
