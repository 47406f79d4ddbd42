using UnityEngine;

/// <summary>
/// Runs the player round the centre on its ring while alive. A left click jumps toward the other
/// ring and back (Jump) or switches ring (Flip). Touching a bonus scores one point.
/// </summary>
public class ww_Player_Movement : MonoBehaviour
{

    GameObject gameplayManagerObject;
    GameObject audioManagerObject;

    // Set by ww_Gameplay_Manager straight after Instantiate, so they are read in Start.
    public float startRadius;
    public float playerMove_Direction;
    public bool radiusToggle;

    [Header("Player Movement")]
    public float playerMove_Speed;
    float playerAngle;
    float radius_Current;

    [Header("Jump")]
    public AnimationCurve jumpCurve;
    public float jumpHeight;
    public float jumpDuration;
    bool isJumping;
    float jumpTimer;

    [Header("Flip")]
    public float radiusChangeSpeed;

    // Start is called before the first frame update
    void Start()
    {
        gameplayManagerObject = GameObject.FindWithTag("Managers");
        audioManagerObject = GameObject.FindWithTag("AudioManager");
        // The player is spawned straight below the centre, at 270°.
        playerAngle = 270f;
        radius_Current = startRadius;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameplayManagerObject.GetComponent<ww_Gameplay_Manager>().isPlayerAlive)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (gameplayManagerObject.GetComponent<ww_Gameplay_Manager>().gameType == ww_Gameplay_Manager.GameType.jump)
                {
                    // A click mid-jump is ignored.
                    if (!isJumping)
                    {
                        isJumping = true;
                        jumpTimer = 0;
                        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ww_AudioList>().clipJump, false, 1f);
                    }
                }
                if (gameplayManagerObject.GetComponent<ww_Gameplay_Manager>().gameType == ww_Gameplay_Manager.GameType.flip)
                {
                    radiusToggle = !radiusToggle;
                    if (radiusToggle)
                    {
                        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ww_AudioList>().clipFlipUp, false, 1f);
                    }
                    else
                    {
                        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ww_AudioList>().clipFlipDown, false, 1f);
                    }
                    gameplayManagerObject.GetComponent<ww_Gameplay_Manager>().flipCounterForAchievement += 1;
                }
            }

            // Radius 9 is the outer ring and 5 the inner, as the obstacle spawner uses them.
            float targetRadius = radiusToggle ? 9 : 5;
            float jumpValue = 0;
            if (gameplayManagerObject.GetComponent<ww_Gameplay_Manager>().gameType == ww_Gameplay_Manager.GameType.jump)
            {
                // Jump keeps the start ring; the jump heads toward the other ring.
                targetRadius = startRadius;
                if (isJumping)
                {
                    jumpTimer += Time.deltaTime / jumpDuration;
                    if (jumpTimer >= 1)
                    {
                        isJumping = false;
                        audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ww_AudioList>().clipJumpLand, false, 1f);
                    }
                    else
                    {
                        jumpValue = jumpCurve.Evaluate(jumpTimer) * jumpHeight * (radiusToggle ? -1 : 1);
                    }
                }
            }
            radius_Current = Mathf.MoveTowards(radius_Current, targetRadius, Time.deltaTime * radiusChangeSpeed);

            playerAngle += playerMove_Speed * playerMove_Direction * Time.deltaTime;
            float angle = playerAngle * Mathf.Deg2Rad;
            transform.position = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * (radius_Current + jumpValue);
            // Local up points at the centre and local right along the ring, so the start rotation
            // at 270° is the identity the player was spawned with.
            transform.rotation = Quaternion.Euler(0, 0, playerAngle + 90);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "xp")
        {
            audioManagerObject.GetComponent<AudioManager>().PlaySingle(audioManagerObject.GetComponent<ww_AudioList>().clipBonusCollect, false, 1f);
            gameplayManagerObject.GetComponent<ww_Gameplay_Manager>().UpdateScores(1);
            gameplayManagerObject.GetComponent<ww_Gameplay_Manager>().bonusCounterForAchievement += 1;
            Destroy(collision.gameObject);
        }
    }
}
