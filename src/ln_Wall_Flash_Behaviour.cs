using UnityEngine;

/// <summary>
/// Fades the wall's flash sprite from the alpha set on a wrong-colour hit.
/// </summary>
public class ln_Wall_Flash_Behaviour : MonoBehaviour
{
    public float wallFlashAlpha;
    public float wallFlashFadeSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(wallFlashAlpha > 0)
        {
            // Alpha can end a little below 0, which stops the loop; another hit sets it back to 1.
            wallFlashAlpha -= Time.deltaTime * wallFlashFadeSpeed;
            Color tempColor = this.gameObject.GetComponent<SpriteRenderer>().color;
            tempColor.a = wallFlashAlpha;
            this.gameObject.GetComponent<SpriteRenderer>().color = tempColor;
        }
    }
}
