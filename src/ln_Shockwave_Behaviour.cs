using UnityEngine;

/// <summary>
/// Grows the shockwave and fades it, then destroys it.
/// </summary>
public class ln_Shockwave_Behaviour : MonoBehaviour
{
    float shockwaveScale;

    // Update is called once per frame
    void Update()
    {
        // Grow and fade shockwave from GameplayManager pool
        shockwaveScale += Time.deltaTime * 5;
        this.transform.localScale = new Vector3(shockwaveScale, shockwaveScale, 0);

        Color tempColor = this.gameObject.GetComponent<SpriteRenderer>().color;
        tempColor.a -= Time.deltaTime;
        this.GetComponent<SpriteRenderer>().color = tempColor;

        // Destruction
        if(this.GetComponent<SpriteRenderer>().color.a <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
