using UnityEngine;

/// <summary>
/// One draggable orb segment. When connected, it links to the previous segment and dies if an enemy
/// crosses the link.
/// </summary>
public class TA_Player_Behaviour : MonoBehaviour
{
    // Variables for audio
    GameObject managerObject;
    GameObject audioObject;
    
    // Variables for the behaviour
    [Header("Line Connection")]
    public bool isConnected;
    public int playerSegment_ID;
    public GameObject previousPlayerSegment;
    RaycastHit2D hit;
    Vector3 randomisedPositionModifier;
    public float positionVariance;
    public Color lineColour1;
    public Color lineColour2;
    
    [Header("Player Scale")]
    public AnimationCurve playerScale_Curve;
    float playerScale_Value;
    float playerScale_Increments_Current;
    public float playerScale_Increments_Max;

    // Variables for player scale Visual effect
    GameObject playerScaleEffectObject;
    public GameObject playerScaleEffectPrefab;

    float rotateSpeed;

    #region Main Methods
    /// <summary>
    /// playerSegment_ID indexes playerObjectColours, so there must be at least as many colours as
    /// segments.
    /// </summary>
    void Start()
    {
        // store the labels for commonly used objects
        managerObject = GameObject.FindWithTag("Managers");
        audioObject = GameObject.FindWithTag("AudioManager");

        // Colour the Player Object according to its ID
        gameObject.GetComponent<SpriteRenderer>().color = managerObject.GetComponent<TA_Gameplay_Manager>().playerObjectColours[playerSegment_ID];

        // Increase the scale of the player if needed
        IncreasePlayerScale();

        // The integer Random.Range gives a spin from -100 to 99 degrees per second.
        rotateSpeed = Random.Range(-100, 100);
    }

    /// <summary>
    /// The line ends are jittered in Update by positionVariance, each with its own random offset.
    /// FixedUpdate then overwrites them with exact positions.
    /// </summary>
    void Update()
    {
        if (isConnected)
        {
            // Update position of both ends of the line rendere to the segment player objects
            RandomisedPositionModifier();
            gameObject.GetComponent<LineRenderer>().SetPosition(0, transform.position + randomisedPositionModifier + new Vector3(0, 0, 0.2f));
            RandomisedPositionModifier();
            gameObject.GetComponent<LineRenderer>().SetPosition(1, previousPlayerSegment.transform.position + randomisedPositionModifier + new Vector3(0, 0, 0.2f));
        }
        // Rotate player
        transform.Rotate(new Vector3(0, 0, 1) * Time.deltaTime * rotateSpeed);
    }

    /// <summary>
    /// The link check only runs when the segments are more than 2 units apart.
    /// </summary>
    private void FixedUpdate()
    {
        if (isConnected)
        {
            gameObject.GetComponent<LineRenderer>().SetPosition(0, transform.position + new Vector3(0, 0, 0.5f));
            gameObject.GetComponent<LineRenderer>().SetPosition(1, previousPlayerSegment.transform.position + new Vector3(0, 0, 0.5f));

            Color defaultColour_1 = gameObject.GetComponent<SpriteRenderer>().color;
            Color defaultColour_2 = previousPlayerSegment.GetComponent<SpriteRenderer>().color;

            Gradient gradient = new Gradient();
            gradient.SetKeys(new GradientColorKey[] { new GradientColorKey(defaultColour_1, 0.0f), new GradientColorKey(defaultColour_2, 1.0f) },
                             new GradientAlphaKey[] { new GradientAlphaKey(1.0f, 0.0f), new GradientAlphaKey(1.0f, 1.0f) });

            gameObject.GetComponent<LineRenderer>().colorGradient = gradient;

            // raycast routine
            if (Vector3.Distance(transform.position, previousPlayerSegment.transform.position) > 2)
            {
                // Get directional vector between this object and its previous player segment
                Vector3 direction = previousPlayerSegment.transform.position - transform.position;
                // Cast a ray between the two objects
                hit = Physics2D.Raycast((Vector2)(transform.position + direction.normalized * 1.5f), direction, 50);

                // A hit on a Player collider is ignored, so only the first non-player collider
                // along the ray counts.
                if (hit.collider != null && hit.collider.tag != "Player")
                {
                    // Hitting an enemy ends the run in the same way as touching it directly.
                    if (hit.collider.tag == "Enemy")
                    {
                        Debug.Log("Game Over!!");
                        // Game Over Procedure
                        managerObject.GetComponent<TA_Gameplay_Manager>().isPlayerAlive = false;

                        // Clear all player child objects from the parent object
                        managerObject.GetComponent<TA_Gameplay_Manager>().Destroy_All_Player_Segments();

                        // Play audio
                        audioObject.GetComponent<AudioManager>().PlaySingle(audioObject.GetComponent<TA_AudioList>().clipPlayerDeathExplosion);

                        // Reset enemy object
                        hit.collider.GetComponent<TA_Enemy_Behaviour>().Reset_Enemy();
                    }
                    // For this type of game i decided not to destroy the bonus collected object as a penalty.
                    else if (hit.collider.tag == "xp")
                    {
                        
                    }
                }
            }
        }
    }

    /// <summary>
    /// Follows the mouse in the z = 0 plane. The depth passed in is the camera's distance to that
    /// plane.
    /// </summary>
    private void OnMouseDrag()
    {
        // Get mouse vector
        Vector3 mouse = Input.mousePosition;
        mouse.z = -Camera.main.transform.position.z;

        // Convert the raw mouse position position vector into a world position for our scene
        Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(mouse);

        // Apply this position to the player object
        transform.position = mouseWorldPos;
    }

    void RandomisedPositionModifier()
    {
        // Get random vector
        randomisedPositionModifier = new Vector3(Random.Range(-positionVariance, positionVariance), Random.Range(-positionVariance, positionVariance), 0);
    }

    /// <summary>
    /// Scale steps along playerScale_Curve once per call. There are playerScale_Increments_Max + 1
    /// steps, running from 0 to 1 along the curve.
    /// </summary>
    public void IncreasePlayerScale()
    {
        // Make sure player scale in not done
        if (playerScale_Increments_Current <= playerScale_Increments_Max)
        {
            // Evail playerscale value from itc purve
            playerScale_Value = playerScale_Curve.Evaluate(playerScale_Increments_Current / playerScale_Increments_Max);
            // apply the viualanv value for the scale to the planet
            transform.localScale = new Vector3(playerScale_Value, playerScale_Value, 1);
            // increase increments for the next ity processin
            playerScale_Increments_Current++;

            // Instantiate player scale effect
            playerScaleEffectObject = Instantiate(playerScaleEffectPrefab, transform.position + new Vector3(0, 0, 0.5f), Quaternion.identity);
            // The growth effect takes this segment's colour.
            playerScaleEffectObject.GetComponent<SpriteRenderer>().color = gameObject.GetComponent<SpriteRenderer>().color;

            // Check the score and take note of achievements
            if (transform.localScale.x == 1.5f && GameObject.FindWithTag("SteamManager") != null)
            {
                managerObject.GetComponent<achievement_Manager>().Update_Achievements(39);
            }
        }
    }
    #endregion
}
