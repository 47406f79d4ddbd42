/*
 * Spins the sprite about z at spriteRotateSpeed degrees per second, and swaps its colour between
 * two inspector colours on request.
 */
using UnityEngine;

public class me_sparks_Behaviour : MonoBehaviour
{
    public Animator meSparksAnimator;
    public float spriteRotateSpeed;

    public Color visibleColour;
    public Color invisibleColour;

    private void Update()
    {
        //rotate the sprite
        transform.Rotate(new Vector3(0, 0, 1) * Time.deltaTime * spriteRotateSpeed);
    }

    public void MakeVisible()
    {
        //make me visible
        gameObject.GetComponent<SpriteRenderer>().color = visibleColour;
    }

    public void MakeInvisible()
    {
        // The whole colour is replaced, not only alpha, so the tint changes too.
        gameObject.GetComponent<SpriteRenderer>().color = invisibleColour;
    }
}
