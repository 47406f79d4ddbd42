using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blends between the two colours by colourValue, which fades to 0 at 1 per second, so a value of 1
/// flashes for about one second.
/// </summary>
public class SE_HealthUI_Flash : MonoBehaviour
{
    public Color colour1;
    public Color colour2;
    public float colourValue;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (colourValue > 0.0f)
        {
            colourValue -= Time.deltaTime;
        }
        else
        {
            colourValue = 0.0f;
        }

        gameObject.GetComponent<Image>().color = Color.Lerp(colour1, colour2, colourValue);
    }
}
