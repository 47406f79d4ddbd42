/*
 * Animates one swarm member. It eases toward a random point near its parent, choosing a new point
 * on a slightly varied timer. Every 0.5 to 1.5 seconds it also takes a random colour from
 * childColours and flips horizontally. The parent hides or shows it through Destroy_Swarm_Child
 * and Reset_Swarm_Child, which only toggle the sprite renderer.
 */
using UnityEngine;

public class Swarm_Child_Behaviour : MonoBehaviour
{
    private float newPositionTimer_Current;
    public float newPositionTimer_Reset;

    public float floatAboutSpeed;
    public float floatAboutRange;

    private Vector3 targetPosition;

    public Color[] childColours;
    private float changeColourTimer;

    void Start()
    {
        newPositionTimer_Current = newPositionTimer_Reset;
    }

    // Update is called once per frame
    void Update()
    {
        // Works in localPosition, so the target is relative to the parent and the child moves
        // along with it.
        transform.localPosition = Vector3.Lerp(transform.localPosition, targetPosition, Time.deltaTime * floatAboutSpeed);

        newPositionTimer_Current = newPositionTimer_Current - Time.deltaTime;
        if (newPositionTimer_Current <= 0)
        {
            targetPosition = new Vector3(Random.Range(-floatAboutRange, floatAboutRange), Random.Range(-floatAboutRange, floatAboutRange), 0);
            // The reset is scaled by 0.9 to 1.1 so that children with equal settings drift out of
            // step. For example, 2 becomes 1.8 to 2.2.
            newPositionTimer_Current = newPositionTimer_Reset * Random.Range(0.9f, 1.1f);
        }

        changeColourTimer = changeColourTimer - Time.deltaTime;
        if (changeColourTimer <= 0f)
        {
            int randomColourChoice = Random.Range(0, childColours.Length);
            this.gameObject.GetComponent<SpriteRenderer>().color = childColours[randomColourChoice];

            changeColourTimer = Random.Range(0.5f, 1.5f);

            this.gameObject.GetComponent<SpriteRenderer>().flipX = !this.gameObject.GetComponent<SpriteRenderer>().flipX;
        }
    }

    public void Destroy_Swarm_Child()
    {
        // Only the renderer is hidden, so the child keeps moving and changing colour.
        this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }

    public void Reset_Swarm_Child()
    {
        this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
    }
}
