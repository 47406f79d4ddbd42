using UnityEngine;
using UnityEngine.SceneManagement;

public class menu_LevelLoader : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// ID is a build-settings scene index.
    /// </summary>
    public void LoadLevel(int ID)
    {
        SceneManager.LoadScene(ID);
    }
}
