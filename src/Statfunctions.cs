using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Thin wrapper for scene loading.
/// </summary>
public class Statfunctions : MonoBehaviour
{

    public void GOTOView(string viewname)
    {
        // The name must match a scene in the build settings.
        SceneManager.LoadScene(viewname);
    }
 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
