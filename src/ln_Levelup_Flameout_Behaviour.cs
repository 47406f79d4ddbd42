using UnityEngine;

/// <summary>
/// Moves a level-up flame right and upward while it grows.
/// </summary>
public class ln_Levelup_Flameout_Behaviour : MonoBehaviour
{
    float flameoutScale = 1f;
    public float flameoutSpeed;
    public float flameoutScaleSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Forward travel
        this.transform.Translate(Vector3.right * Time.deltaTime * flameoutSpeed);

        // Scale up
        flameoutScale += Time.deltaTime * flameoutScaleSpeed;
        // Scale starts at 1 and grows without limit; nothing here destroys the object.
        transform.localScale = new Vector3(flameoutScale, flameoutScale, 1);

        // Up travel
        this.transform.Translate(Vector3.up * Time.deltaTime * flameoutScaleSpeed/2);
    }
}
