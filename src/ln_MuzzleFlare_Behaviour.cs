using UnityEngine;

/// <summary>
/// Shows the muzzle flare at full alpha when a shot sets it active, fades it out, then clears the
/// flag.
/// </summary>
public class ln_MuzzleFlare_Behaviour : MonoBehaviour
{
    public bool muzzleFlareActive;
    public float muzzleFlareFadeSpeed;
    float muzzleFlareAlpha = 1;

    // Start is called before the first frame update
    void Start()
    {
        // Hidden by alpha, not by deactivating, so GameObject.Find can still find it by name.
        SetFlareAlpha(0);
    }

    // Update is called once per frame
    void Update()
    {
        if (muzzleFlareActive)
        {
            // A shot while the flare fades does not restart the fade.
            muzzleFlareAlpha -= Time.deltaTime * muzzleFlareFadeSpeed;
            SetFlareAlpha(muzzleFlareAlpha);
            if (muzzleFlareAlpha <= 0)
            {
                muzzleFlareAlpha = 1;
                muzzleFlareActive = false;
            }
        }
    }

    void SetFlareAlpha(float alpha)
    {
        Color tempColor = this.gameObject.GetComponent<SpriteRenderer>().color;
        tempColor.a = alpha;
        this.gameObject.GetComponent<SpriteRenderer>().color = tempColor;
    }
}
