/*
 * A pooled explosion effect. Once activated it grows from explosionScale_Reset to
 * explosionScale_Max while its colour flickers, then fades out and returns to its parking spot,
 * spinning the whole time. It also counts kills reported to it and sends a one-time achievement at
 * the tenth.
 */
using UnityEngine;

public class SE_Player_Rocket_Explosion_Behaviour : MonoBehaviour
{
    GameObject managerObject;

    public bool explosionActive = false;

    private Vector3 initialPosition;
    private Color initialColour;

    public float explosionScale_Reset;
    private float explosionScale_Current;
    public float explosionScale_Max;
    public float explosionScaleSpeed;
    public float explosionRotateSpeed;

    public int killCount;

    // Start is called before the first frame update
    void Start()
    {
        initialPosition = gameObject.transform.position;
        // Base colour that the flicker is applied to.
        initialColour = gameObject.GetComponent<SpriteRenderer>().color;
        explosionScale_Current = explosionScale_Reset;

        managerObject = GameObject.FindWithTag("Managers");
    }

    // Update is called once per frame
    void Update()
    {
        if (explosionActive == true)
        {
            //Scale
            if (explosionScale_Current < explosionScale_Max)
            {
                // Scale grows by explosionScaleSpeed per second: going from 0.5 to 2 at speed 3
                // takes half a second.
                explosionScale_Current += (Time.deltaTime * explosionScaleSpeed);
                gameObject.transform.localScale = new Vector3(explosionScale_Current, explosionScale_Current, 1f);


                //Flicker colour
                float colourFlicker = Random.Range(-0.2f, 0.2f);
                // The same random offset in −0.2..0.2 is added to red, green and blue. This
                // three-value constructor sets alpha to 1, which also undoes the last fade when
                // the object is reused.
                Color currentColour = new Color(initialColour.r + colourFlicker, initialColour.g + colourFlicker, initialColour.b + colourFlicker);
                gameObject.GetComponent<SpriteRenderer>().color = currentColour;
            }

            if (explosionScale_Current >= explosionScale_Max)
            {
                //Fade out
                Color alphaColour = gameObject.GetComponent<SpriteRenderer>().color;
                // Alpha drops by 2 per second, so a fully opaque explosion disappears in about
                // half a second.
                alphaColour.a -= Time.deltaTime * 2f;
                gameObject.GetComponent<SpriteRenderer>().color = alphaColour;

                //Reset
                if (GetComponent<SpriteRenderer>().color.a <= 0)
                {
                    ResetExplosion();
                }
            }

            //Rotate
            gameObject.transform.Rotate(new Vector3(0f, 0f, 1f) * explosionRotateSpeed);
        }
    }

    public void ActivateExplosion(Vector3 explosionPosition)
    {
        gameObject.transform.position = explosionPosition;
        explosionActive = true;
    }

    /// <summary>
    /// Resets the scale counter but leaves localScale and colour as they are. The first grow frame
    /// of the next activation overwrites both.
    /// </summary>
    private void ResetExplosion()
    {
        gameObject.transform.position = initialPosition;
        explosionScale_Current = explosionScale_Reset;
        explosionActive = false;
    }

    /// <summary>
    /// The count belongs to this one pooled explosion, and ResetExplosion does not clear it. The
    /// equality test sends the report only on the tenth call.
    /// </summary>
    public void Update_KillCount()
    {
        killCount += 1;

        //Check if steam manager exist
        if (killCount == 10)
        {
            if (GameObject.FindWithTag("SteamManager") != null)
            {
                managerObject.GetComponent<achievement_Manager>().Update_Achievements(42);
            }
        }
    }
}
