/*
 * Animates a floating score label. Its speed is risingScoreAnimation sampled on a timer that runs
 * to 1 at a random 1–1.2× rate, times 5 units per second. Alpha meanwhile drops 0.3 per second. At
 * zero alpha the parent is destroyed, which is the prefab root that
 * ura_HUD_Manager.TriggerRisingScoreUI creates.
 */
using UnityEngine;
using UnityEngine.UI;

public class ura_RisingScoreParent_Behaviour : MonoBehaviour
{
    public AnimationCurve risingScoreAnimation;
    private float risingScoreTimer;
    private float risingScoreVelocity;

    private float randomVelocityModifier;

    // Start is called before the first frame update
    void Start()
    {
        randomVelocityModifier = Random.Range(1.0f, 1.2f);
    }

    // Update is called once per frame
    void Update()
    {
        if (risingScoreTimer < 1.0f)
        {
            // The timer stops once it reaches 1, so speed then holds near the curve's value at 1.
            risingScoreTimer += Time.deltaTime * randomVelocityModifier;
        }

        risingScoreVelocity = risingScoreAnimation.Evaluate(risingScoreTimer) * 5.0f;

        transform.Translate(new Vector3(0f,1f,0f) * Time.deltaTime * risingScoreVelocity);

        Color fadeOut = gameObject.GetComponent<Text>().color;
        fadeOut.a -= Time.deltaTime * 0.3f;
        gameObject.GetComponent<Text>().color = fadeOut;

        // From full alpha this takes about 3.3 seconds.
        if (fadeOut.a <= 0.0f)
        {
            Destroy(gameObject.transform.parent.gameObject);
        }
    }

    public void DestroyRisingScore()
    {
        Destroy(gameObject.transform.parent.gameObject);
    }
}
