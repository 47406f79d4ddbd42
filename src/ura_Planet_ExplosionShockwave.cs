/*
 * Grows a sprite evenly in x and y from zero at explosionExpandSpeed per second. Each frame it
 * also re-tints the sprite to explosionColour with green shifted by up to ±0.1. It sets a random
 * rotation too, which gives a flickering look.
 */
using UnityEngine;

public class ura_Planet_ExplosionShockwave : MonoBehaviour
{
    private float explosionScale;
    public float explosionExpandSpeed;
    public Color explosionColour;

    // Update is called once per frame
    void Update()
    {
        explosionScale += Time.deltaTime * explosionExpandSpeed;
        transform.localScale = new Vector3 (explosionScale, explosionScale, 1.0f);

        Color randomAlterCol = gameObject.GetComponent<SpriteRenderer>().color;
        float randomAlter = Random.Range (-0.1f, 0.1f);
        randomAlterCol = explosionColour + new Color (0.0f, randomAlter, 0.0f);
        gameObject.GetComponent<SpriteRenderer>().color = randomAlterCol;

        // The int overload gives whole degrees from 0 to 359.
        transform.rotation = Quaternion.Euler (0f, 0f, Random.Range (0,360));
    }
}
