using UnityEngine;

public class sbd_Bomb_Manager : MonoBehaviour
{
    GameObject bomb_Object;
    public GameObject bomb_Prefab;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //Input
        if (Input.GetMouseButtonDown(0))
        {
            DropBomb();
        }
    }

    private void DropBomb()
    {
        Vector3 mousePosition = Input.mousePosition;
        // Camera depth used to turn the click into a world x; y is then set to 11 so bombs always
        // start above the screen.
        mousePosition.z = 10f;
        Vector3 targetPosition = Camera.main.ScreenToWorldPoint(mousePosition);
        targetPosition.y = 11;

        bomb_Object = Instantiate(bomb_Prefab, targetPosition, Quaternion.identity);
    }
}
