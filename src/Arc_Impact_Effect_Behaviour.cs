using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Pooled hit effect: grows from full size and alpha down to nothing over one second, then goes
/// back to its pool position.
/// </summary>
public class Arc_Impact_Effect_Behaviour : MonoBehaviour {

    public bool isImpactEffectActive;
    Vector3 initialPosition;
    float impactEffect_LifeValue;
    public float impactEffect_SizeMagnitude;

    // Use this for initialization
    void Start () {

        //Get the object's initial position
        initialPosition = transform.position;

        //Reset the impact effect
        Reset_ImpactEffect();

    }
	
	// Update is called once per frame
	void Update () {

        //Behave when active
        if(isImpactEffectActive) {

            //Recall Impact Effect
            if(impactEffect_LifeValue <= 0) {
                // Sends the effect back to where it was pooled and turns it off, ready to be
                // activated again.
                Reset_ImpactEffect();
            }

            //Update size and colour
            else {

                //Decrease lifetime
                impactEffect_LifeValue -= Time.deltaTime;

                //Update size and colour
                Update_ImpactEffect();

            }

        }

	}

    //Activate Impact Effect
    public void Activate_ImpactEffect(Vector3 spawnPosition) {

        //Spawn in and trigger behaviour
        transform.position = spawnPosition;
        isImpactEffectActive = true;

    }

    //Update Impact Effect
    void Update_ImpactEffect() {
        // Life runs from 1 to 0, so a magnitude of 2 starts at scale 2 and reaches 0 after one
        // second.
        gameObject.transform.localScale = new Vector3(impactEffect_LifeValue * impactEffect_SizeMagnitude, impactEffect_LifeValue * impactEffect_SizeMagnitude, 1f);
        Color colourChange = gameObject.GetComponent<SpriteRenderer>().color;
        // Alpha follows remaining life, so the sprite fades out while it shrinks.
        colourChange.a = impactEffect_LifeValue;
        gameObject.GetComponent<SpriteRenderer>().color = colourChange;
    }

    //Reset Impact Effect
    public void Reset_ImpactEffect() {

        //Move back to starting point and stop behaviour
        transform.position = initialPosition;
        // Life goes back to 1 here, so an effect activated again starts at full size.
        isImpactEffectActive = false;   

        //Reset lifetimes
        impactEffect_LifeValue = 1f;

        //Update size and colour
        Update_ImpactEffect();

    }

}
