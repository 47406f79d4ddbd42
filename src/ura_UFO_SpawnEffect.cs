/*
 * Plays the warm-up effect that precedes a UFO. It starts transparent at scaleValueReset, facing
 * away from the world origin, then shrinks and brightens until fully opaque. At that point it asks
 * ura_Enemy_Manager to spawn a UFO at its position with the wave's UFO speed, and destroys itself.
 */
using UnityEngine;

public class ura_UFO_SpawnEffect : MonoBehaviour
{
    GameObject managerObject;
    public float scaleValueReset;
    float scaleValue;
    Color tmpColor;

    public float scaleValueMinimum;
    public float effectDuration;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindWithTag("Managers");

        scaleValue = scaleValueReset;
        tmpColor = gameObject.GetComponent<SpriteRenderer>().color;
        // The fade-in always starts from alpha 0, whatever the sprite's own alpha was.
        tmpColor.a = 0;
        gameObject.GetComponent<SpriteRenderer>().color = tmpColor;

        gameObject.transform.rotation = Quaternion.LookRotation(Vector3.forward, gameObject.transform.position - Vector3.zero);
    }

    // Update is called once per frame
    void Update()
    {
        // Scale decrease
        scaleValue -= Time.deltaTime * (scaleValueReset - scaleValueMinimum) / effectDuration;
        transform.localScale = new Vector3(scaleValue, scaleValue, 1);

        // Opacity increase
        tmpColor = gameObject.GetComponent<SpriteRenderer>().color;
        tmpColor.a += Time.deltaTime /effectDuration;
        gameObject.GetComponent<SpriteRenderer>().color = tmpColor;

        // The trigger waits on alpha alone; scale stops near scaleValueMinimum at the same moment.
        if (tmpColor.a >= 1)
        {
            TriggerUFO();
        }
    }

    void TriggerUFO()
    {
        // spawn ufo at spawn effect position
        float ufoMoveSpeed = managerObject.GetComponent<ura_Wave_Controller>().wave_EnemyMissile_UFOMoveSpeed_Current;
        // The UFO takes this effect's position, so it appears exactly where the effect played.
        managerObject.GetComponent<ura_Enemy_Manager>().SpawnEnemyUFO(this.transform.position, ufoMoveSpeed);

        // destroy UFO spawn effect
        Destroy(gameObject);
    }
}
