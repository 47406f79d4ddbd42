/*
 * A pooled spawn effect that ww_ObstacleController places and activates. While active, it scales
 * to 1.5 (with ±0.1 per-frame jitter) times its curve at lifeTimer. After one second it returns to
 * its pool spot and resets its timer for reuse.
 */
using UnityEngine;

public class ww_ObstacleSpawnEffectSprite : MonoBehaviour
{

    Vector3 poolPosition;
    public bool isObstacleEffectActive;
    public AnimationCurve obstacleEffectCurve;
    float lifeTimer;
    float scaleValue;
    // Start is called before the first frame update
    void Start()
    {
        poolPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (isObstacleEffectActive)
        {
            // The jitter is drawn each frame, so the size flickers slightly around the curve.
            scaleValue = (1.5f + Random.Range(-0.1f, 0.1f)) * obstacleEffectCurve.Evaluate(lifeTimer);
            transform.localScale = new Vector3(scaleValue, scaleValue, 1);
            lifeTimer += Time.deltaTime;
            if (lifeTimer >= 1)
            {
                Deactivate_ObstacleEffect();
            }
        }
    }

    public void Deactivate_ObstacleEffect()
    {
        isObstacleEffectActive = false;
        transform.position = poolPosition;
        lifeTimer = 0;
    }
}
