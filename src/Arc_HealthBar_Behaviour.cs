/*
 * Shows a health fraction by setting the bar's x scale. It hides the bar at exactly full health
 * and shows it at any other value.
 */
using UnityEngine;

public class Arc_HealthBar_Behaviour : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void UpdateHealthBar(float healthBar_Scale)
    {
        Vector3 localScale = this.gameObject.transform.localScale;
        localScale.x = healthBar_Scale;
        this.gameObject.transform.localScale = localScale;

        // The comparison is exact: only a value of 1, as after a reset to max, makes the bar
        // transparent. A value such as 0.999 stays visible.
        if (healthBar_Scale == 1f)
        {
            Color newColor = this.gameObject.GetComponent<SpriteRenderer>().color;
            newColor.a = 0f;
            this.gameObject.GetComponent<SpriteRenderer>().color = newColor;
        }
        else
        {
            Color newColor = this.gameObject.GetComponent<SpriteRenderer>().color;
            newColor.a = 1f;
            this.gameObject.GetComponent<SpriteRenderer>().color = newColor;
        }
    }
}
