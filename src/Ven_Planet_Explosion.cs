/*
 * Grows an explosion sprite from nothing at explosionExpandSpeed per second. Every frame it also
 * re-randomises the sprite's green tint around explosionColour and its z rotation, which gives a
 * flicker.
 */
using UnityEngine;

public class Ven_Planet_Explosion : MonoBehaviour
{
    // Variables for explosion visual-effect properties
    float explosionScale;
    public float explosionExpandSpeed;
    public Color explosionColour;

    #region Main Methods
    void Update()
    {
        // Increase explosion size
        explosionScale += Time.deltaTime * explosionExpandSpeed;
        // The scale starts at 0, so at a speed of 2 it reaches 1 after half a second.
        transform.localScale = new Vector3(explosionScale, explosionScale, 1);

        // Add variation in explosion colour
        Color randomiser_Colour = gameObject.GetComponent<SpriteRenderer>().color;
        float rand = Random.Range(-0.1f, 0.1f);
        // Only the green channel varies: with rand 0.05, a colour of (1, 0.5, 0) becomes (1, 0.55,
        // 0).
        randomiser_Colour = explosionColour + new Color(0, rand, 0);
        gameObject.GetComponent<SpriteRenderer>().color = randomiser_Colour;

        // Randomise explosion rotation
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
    }
    #endregion
}
