/*
 * Destroys the parent object, taking this child with it.
 */
using UnityEngine;

public class ln_RisingScoreParent_Behaviour : MonoBehaviour
{
    public void DestroyRisingScore()
    {
        Destroy(this.transform.parent.gameObject);
    }
}
