using UnityEngine;

/// <summary>
/// Shockwave that grows linearly from scale 1 at explosionSpeed per second.
/// </summary>
public class gv_ShockwaveBehaviour : MonoBehaviour
{
    private float explosionScale;
    public float explosionSpeed;

    // Start is called before the first frame update
    void Start()
    {
        explosionScale = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
         explosionScale += Time.deltaTime * explosionSpeed;

        transform.localScale = new Vector3(explosionScale, explosionScale, 1.0f);
    }
}
