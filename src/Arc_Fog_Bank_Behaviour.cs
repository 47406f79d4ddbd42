/*
 * Shows or hides a fog sprite and its blocking collider at load, depending on isFogActiveAtStart.
 * RemoveFogBank plays a clearing effect, switches the linked enemy zone on and destroys the fog
 * object.
 */
using UnityEngine;

public class Arc_Fog_Bank_Behaviour : MonoBehaviour
{
    public bool isFogActiveAtStart;
    private GameObject fogBank_DeleteEffect_Object;
    public GameObject fogBank_DeleteEffect_Prefab;
    public GameObject enemyZoneArea_Object;

    public GameObject fogCollisionObject;

    /// <summary>
    /// Awake runs before any Start, so the fog's visibility and collision are set before other
    /// scripts start.
    /// </summary>
    private void Awake()
    {
        if (isFogActiveAtStart == true)
        {
            Color spriteColour = gameObject.GetComponent<SpriteRenderer>().color;
            spriteColour.a = 1.0f;
            gameObject.GetComponent<SpriteRenderer>().color = spriteColour;
            fogCollisionObject.GetComponent<BoxCollider2D>().enabled = true;
        }

        else
        {
            Color spriteColour = gameObject.GetComponent<SpriteRenderer>().color;
            // Alpha 0 keeps the sprite in the scene but invisible, and with the collider off the
            // player can pass.
            spriteColour.a = 0.0f;
            gameObject.GetComponent<SpriteRenderer>().color = spriteColour;
            fogCollisionObject.GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    public void RemoveFogBank()
    {
        fogBank_DeleteEffect_Object = Instantiate(fogBank_DeleteEffect_Prefab, this.gameObject.transform.position, Quaternion.identity);
        enemyZoneArea_Object.GetComponent<Arc_Enemy_Zone_Area>().is_EnemyZone_Active = true;
        Destroy(this.gameObject);
    }
}
