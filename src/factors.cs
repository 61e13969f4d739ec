/*
 * Holds the game's shared tuning values, prices, score and bullet state as static fields, so every
 * script reads and writes one copy no matter which instance is in the scene. LOADVariable puts
 * that state back to a start-of-run setup and reads two player settings from PlayerPrefs. Start
 * fills twenty static digit sprites from two Resources folders, and Char_to_Sprite and
 * Char_to_SpriteB turn a digit character into one of them. IsButtonClick hit-tests the first touch
 * against a named UI object. The digit lookups return null until some instance's Start has run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class factors : MonoBehaviour {
    public static float minZombeSpeed = 1f;
    public static float maxZombeSpeed = 5f;
    public static float GenTimer = 1f;
    public static float Bulletspeed = 30f;
    public static float DestroyTime = 0.5f;
    public static int Maxbulletcount = 4;
    public static float bulletRange = 25f;
    public static int bulletcountonetime = 2;
    public static float TimeBetweenbullets = 0.05f;
    public static float waitbetwwenLevel = 5f;
    public static float MinCoinTime = 10f;
    public static float MaxCoinTime = 20f;
    public static int CoinScore = 100;
    public static int ZOMBEperGEN = 2;
    public static int Level=0;

    /// <summary>
    /// Fifteen rising integer values, from 1000 to 165000; nothing in this class reads them.
    /// </summary>
    public static int BUYBS1=1000;
    public static int BUYBS2 = 2000;
    public static int BUYBS3 = 3000;
    public static int BUYBS4 = 4000;
    public static int BUYBS5 = 5000;
    public static int BUYBS6 = 10000;
    public static int BUYBS7 = 21000;
    public static int BUYBS8 = 40000;
    public static int BUYBS9 = 45000;
    public static int BUYBS10 = 60000;
    public static int BUYBS11 = 77000;
    public static int BUYBS12 = 96000;
    public static int BUYBS13 = 117000;
    public static int BUYBS14 = 140000;
    public static int BUYBS15 = 165000;

    /// <summary>
    /// A second set of fifteen rising values, from 6000 to 700000; also unread within this class.
    /// </summary>
    public static int BUYBC1 = 6000;
    public static int BUYBC2 = 12000;
    public static int BUYBC3 = 24000;
    public static int BUYBC4 = 54000;
    public static int BUYBC5 = 96000;
    public static int BUYBC6 = 120000;
    public static int BUYBC7 = 168000;
    public static int BUYBC8 = 196000;
    public static int BUYBC9 = 224000;
    public static int BUYBC10 = 252000;
    public static int BUYBC11 = 400000;
    public static int BUYBC12 = 440000;
    public static int BUYBC13 = 600000;
    public static int BUYBC14 = 650000;
    public static int BUYBC15 = 700000;






    /// <summary>
    /// Set back to zero by LOADVariable.
    /// </summary>
    public static int bulletcount=0;
    public static UnityEngine.UI.Text BulletText;
    public static UnityEngine.UI.Text ScoreText;
    public static double Score = 0;
    public static bool isgameover = false;


    public static void BulletWrite()
    {
    }
    /// <summary>
    /// Some reset values differ from the field initializers: waitbetwwenLevel becomes 10 instead of
    /// 5, and maxZombeSpeed becomes 10 instead of 5. Time.timeScale is set back to 1, so a run that
    /// was paused by setting it to 0 resumes.
    /// </summary>
    public static void LOADVariable()
    {
        factors.ZOMBEperGEN = 2;
        Time.timeScale = 1f;
        factors.waitbetwwenLevel = 10f;
        factors.minZombeSpeed = 1f;
        factors.maxZombeSpeed = 10f;
        factors.GenTimer = 1f;
        factors.Level = 0;
        factors.Bulletspeed = 30f;
        factors.DestroyTime = 0.5f;
        factors.MinCoinTime = 10f;
        factors.MaxCoinTime = 20f;
        factors.CoinScore = 100;
        factors.bulletcount = 0;
        factors.bulletRange = 25f;
        factors.TimeBetweenbullets = 0.05f;
        factors.Score = 0;
        factors.isgameover = false;
        factors.bulletcount = 0;
        // PlayerPrefs.GetInt returns 0 for a missing key, so before either setting is saved,
        // Maxbulletcount, bulletcountonetime and Bulletspeed all become 0. This local variable
        // hides the static field of the same name, which is why the assignments use the factors
        // prefix.
        int bulletcount = PlayerPrefs.GetInt("Setting_BC");
        int bulletspeed = PlayerPrefs.GetInt("Setting_BS");
        factors.Maxbulletcount = bulletcount;
        factors.bulletcountonetime =bulletcount;
        // For example, a stored Setting_BS of 3 gives a Bulletspeed of 30, the same as the field
        // initializer.
        factors.Bulletspeed =10* bulletspeed;
    }
    /// <summary>
    /// LoadScene with only a name uses single mode, which unloads the current scene. The static
    /// fields outlive the scene change.
    /// </summary>
    public static void GOTOView(string viewname)
    {
        SceneManager.LoadScene(viewname);
    }

    public static Sprite s1;
    public static Sprite s2;
    public static Sprite s3;
    public static Sprite s4;
    public static Sprite s5;
    public static Sprite s6;
    public static Sprite s7;
    public static Sprite s8;
    public static Sprite s9;
    public static Sprite s0;


    public static Sprite sb1;
    public static Sprite sb2;
    public static Sprite sb3;
    public static Sprite sb4;
    public static Sprite sb5;
    public static Sprite sb6;
    public static Sprite sb7;
    public static Sprite sb8;
    public static Sprite sb9;
    public static Sprite sb0;




    // Use this for initialization
    void Start () {
        // Digit sprites are picked by array position: index 0 is taken as '1' and index 9 as '0'.
        // Each folder must give at least ten sprites, or the indexing throws.
        Sprite[] numbersWhite = Resources.LoadAll<Sprite>("numbersw");
        Sprite[] numbersBlack = Resources.LoadAll<Sprite>("numbersB");
        s1 = numbersWhite[0];
        s2 = numbersWhite[1];
        s3 = numbersWhite[2];
        s4 = numbersWhite[3];
        s5 = numbersWhite[4];
        s6 = numbersWhite[5];
        s7 = numbersWhite[6];
        s8 = numbersWhite[7];
        s9 = numbersWhite[8];
        s0 = numbersWhite[9];

        sb1 = numbersBlack[0];
        sb2 =  numbersBlack[1];
        sb3 =  numbersBlack[2];
        sb4 =  numbersBlack[3];
        sb5 =  numbersBlack[4];
        sb6 =  numbersBlack[5];
        sb7 =  numbersBlack[6];
        sb8 =  numbersBlack[7];
        sb9 =  numbersBlack[8];
        sb0 = numbersBlack[9];


    }
	
	// Update is called once per frame
	void Update () {


    }
    /// <summary>
    /// Any character that is not 0 to 9, such as '-' or '.', falls back to the zero sprite.
    /// </summary>
    public static Sprite Char_to_Sprite(char c)
    {
        if (c.Equals('0'))
        {
            return s0; 
        }
        else if(c.Equals('1'))
        {
            return s1;
        }
        else if (c.Equals('2'))
        {
            return s2;
        }
        else if (c.Equals('3'))
        {
            return s3;
        }
        else if (c.Equals('4'))
        {
            return s4;
        }
        else if (c.Equals('5'))
        {
            return s5;
        }
        else if (c.Equals('6'))
        {
            return s6;
        }
        else if (c.Equals('7'))
        {
            return s7;
        }
        else if (c.Equals('8'))
        {
            return s8;
        }
        else if (c.Equals('9'))
        {
            return s9;
        }
        else
        {
            return s0;
        }
    }
    /// <summary>
    /// Works the same way as Char_to_Sprite, but uses the sprites loaded from numbersB.
    /// </summary>
    public static Sprite Char_to_SpriteB(char c)
    {
        if (c.Equals('0'))
        {
            return sb0;
        }
        else if (c.Equals('1'))
        {
            return sb1;
        }
        else if (c.Equals('2'))
        {
            return sb2;
        }
        else if (c.Equals('3'))
        {
            return sb3;
        }
        else if (c.Equals('4'))
        {
            return sb4;
        }
        else if (c.Equals('5'))
        {
            return sb5;
        }
        else if (c.Equals('6'))
        {
            return sb6;
        }
        else if (c.Equals('7'))
        {
            return sb7;
        }
        else if (c.Equals('8'))
        {
            return sb8;
        }
        else if (c.Equals('9'))
        {
            return sb9;
        }
        else
        {
            return sb0;
        }
    }
    /// <summary>
    /// Returns false when no active object has the given name.
    /// </summary>
    public static bool IsButtonClick(string bt)
    {
        GameObject button = GameObject.Find(bt);

        if(button == null)
        {
            return false;
        }
        // Input.GetTouch(0) throws when no touch is active, so callers must check Input.touchCount
        // first. The screen point becomes a world point through the main camera.
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
        RectTransform rt = (RectTransform)button.transform;
        if(rt == null)
        {
            return false;
        }
        // The rect size is in local units and is compared with world coordinates. The test
        // therefore expects unit scale and a centred pivot on the button.
        float width = rt.rect.width;
        float height = rt.rect.height;
        float bx = button.transform.position.x;
        float by = button.transform.position.y;
        Debug.Log(bt+":"+pos.x + "," + pos.y + "," + bx + "," + by + "," + width + "," + height);

        // The inequalities are strict, so a touch exactly on an edge is a miss. For example, with
        // the button at (0,0), width 4 and height 2, a touch at (1.9,0.5) hits and one at (2,0)
        // misses.
        if (pos.x < bx + (width / 2) && pos.x > bx - (width / 2f) && pos.y < by + (height / 2f) && pos.y > by - (height / 2f))
        {
            return true;
        }else
        {
            return false;
        }
    }

}
