using UnityEngine;

/// <summary>
/// Removes an enemy once no camera renders it.
/// </summary>
public class ZombeMove : MonoBehaviour
{
    private Vector3 RBvelocity;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnBecameInvisible()
    {
        Destroy(this.gameObject);
    }
}
