using UnityEngine;

/// <summary>
/// Start menu buttons read from the first touch only.
/// </summary>
public class StartbtScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (factors.IsButtonClick("Startbutton"))
                {
                    // Game variables are loaded before the main scene so it starts from them.
                    factors.LOADVariable();
                    factors.GOTOView("main");
                }else if(factors.IsButtonClick("SettingButton"))
                {
                    factors.GOTOView("buy");
                }
            }
            
        }

    }
}
