/*
 * A pooled sprite effect. Once activated at a position with a colour, it grows each frame while
 * flickering around that colour, then fades out and returns to its starting spot to wait for
 * reuse. ActivateExplosion starts a cycle and ResetExplosion ends it, and explosionScale and
 * explosionActive carry the state between the two.
 */
using UnityEngine;

public class Arc_Explosion_Behaviour : MonoBehaviour
{
    public bool explosionActive;
    private Vector3 initialPosition;
    private Color initialColour;

    private float explosionScale;
    public float explosionScaleReset;
    public float explosionScaleSpeed;
    public float explosionRotateSpeed;
    public float maxExplosionSize;

    void Start() 
    {
        // Kept so ResetExplosion can park the object back here between uses.
        initialPosition = transform.position;
        initialColour = this.gameObject.GetComponent<SpriteRenderer>().color;

        explosionScale = explosionScaleReset;
    }

    void Update()
    {
        if(explosionActive)
        {
            //size
            if (explosionScale < maxExplosionSize)
            {
                explosionScale += Time.deltaTime * explosionScaleSpeed;

                transform.localScale = new Vector3(explosionScale, explosionScale, 1);

                //random colour flickering
                float randomRange = Random.Range(-0.2f, 0.2f);
                // One random offset is added to all three channels, so the sprite brightens or
                // darkens evenly, and the three-argument Color constructor sets alpha back to 1.
                Color randomColourFlicker = new Color(initialColour.r + (randomRange), initialColour.g + (randomRange), initialColour.b + (randomRange));
                this.gameObject.GetComponent<SpriteRenderer>().color = randomColourFlicker;
            }

            //opacity fade
            if (explosionScale >= maxExplosionSize)
            {
                Color colour = this.gameObject.GetComponent<SpriteRenderer>().color;
                // Fades at two alpha units per second, so a fully opaque sprite is gone in about
                // half a second.
                colour.a -= (Time.deltaTime * 2);

                this.gameObject.GetComponent<SpriteRenderer>().color = colour;

                if(this.gameObject.GetComponent<SpriteRenderer>().color.a <= 0)
                {
                    ResetExplosion();
                }
            }

            // The spin is applied once per frame without Time.deltaTime, so its speed follows the
            // frame rate.
            transform.Rotate(new Vector3(0, 0, 1) * explosionRotateSpeed);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
    }

    public void ActivateExplosion(Color explosionColour, Vector3 explosionPosition)
    {
        explosionActive = true;
        initialColour = explosionColour;
        transform.position = explosionPosition;
    }

    /// <summary>
    /// Colour is not restored here; alpha stays at or below 0 until the next growth frame writes a
    /// new colour with alpha 1.
    /// </summary>
    void ResetExplosion()
    {
        transform.position = initialPosition;
        explosionScale = explosionScaleReset;
        explosionActive = false;
    }
}
