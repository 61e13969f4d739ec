/*
 * Prepares the start menu. Start draws the saved total with eight digit sprites, writes defaults
 * for missing or too-low settings, and starts a coroutine that blinks the buyflag object. Digits
 * are drawn with this class's own sprite fields rather than through factors.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartMenueController : MonoBehaviour
{
    /// <summary>
    /// Digit objects, from N1 for the ones digit to N8 for the ten-millions digit.
    /// </summary>
    public GameObject N1;
    public GameObject N2;
    public GameObject N3;
    public GameObject N4;
    public GameObject N5;
    public GameObject N6;
    public GameObject N7;
    public GameObject N8;

    /// <summary>
    /// Digit sprites set in the Inspector; s0 also serves as the fallback for any character that is
    /// not a digit.
    /// </summary>
    public Sprite s1;
    public Sprite s2;
    public Sprite s3;
    public Sprite s4;
    public Sprite s5;
    public Sprite s6;
    public Sprite s7;
    public Sprite s8;
    public Sprite s9;
    public Sprite s0;

    private GameObject buyflag;
    // Start is called before the first frame update
    void Start()
    {
        float OldScore = PlayerPrefs.GetFloat("Setting_Score");
        INT_TO_SPRITE((int)OldScore);

        // GetInt returns 0 for a missing key, so a first run gets a count of 1 and a speed of 4. A
        // stored speed of 1 or 2 is also replaced by 4, while 3 or more is kept.
        int BulletCount = PlayerPrefs.GetInt("Setting_BC");
        int Bulletspeed = PlayerPrefs.GetInt("Setting_BS");
        if(BulletCount< 1)
            PlayerPrefs.SetInt("Setting_BC", 1);
        if (Bulletspeed < 3)
            PlayerPrefs.SetInt("Setting_BS", 4);
        // A stored "Y" or "N" is left as it is, and anything else is set to sound on;
        // GameController.Start later reads this key.
        string SoundSetting = PlayerPrefs.GetString("Setting_ISVOL");
        if ((!SoundSetting.Equals("N"))&&(!SoundSetting.Equals("Y")))
        {
            PlayerPrefs.SetString("Setting_ISVOL", "Y");
        }
        // Find locates only active objects, so buyflag has to be active when the scene starts.
        buyflag = GameObject.Find("buyflag");
        StartCoroutine(alreat());
    }

    /// <summary>
    /// Blinks without end, visible for 1.0 s and hidden for 0.2 s, until this component's object is
    /// destroyed.
    /// </summary>
    IEnumerator alreat()
    {
        while (true)
        {
            if (buyflag.activeSelf)
            {
                buyflag.SetActive(false);
                yield return new WaitForSeconds(0.2f);
            }
            else
            { 
                buyflag.SetActive(true);
                yield return new WaitForSeconds(1.0f);
            }
            

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Pads to eight digits and reads from the right, so N1 gets the ones digit; 305 shows as
    /// 00000305, and a saved total of 1234.9 shows as 00001234.
    /// </summary>
    private void INT_TO_SPRITE(int x)
    {
        char[] ch = x.ToString("D8").ToCharArray();

        for (int i = 0; i < ch.Length; i++)
        {
            if (i == 0)
            {
                N1.GetComponent<SpriteRenderer>().sprite = Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 1)
            {
                N2.GetComponent<SpriteRenderer>().sprite= Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 2)
            {
                N3.GetComponent<SpriteRenderer>().sprite= Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 3)
            {
                N4.GetComponent<SpriteRenderer>().sprite= Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 4)
            {
                N5.GetComponent<SpriteRenderer>().sprite= Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 5)
            {
                N6.GetComponent<SpriteRenderer>().sprite= Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 6)
            {
                N7.GetComponent<SpriteRenderer>().sprite= Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 7)
            {
                N8.GetComponent<SpriteRenderer>().sprite= Char_to_Sprite(ch[ch.Length - i - 1]);
            }
        }
    }

    /// <summary>
    /// Characters that are not digits, such as the '-' of a negative number, map to s0.
    /// </summary>
    private Sprite Char_to_Sprite(char c)
    {
        if (c.Equals('0'))
        {
            return s0;
        }
        else if (c.Equals('1'))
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
        return s0;
    }


}
