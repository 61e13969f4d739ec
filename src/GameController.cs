/*
 * Runs the in-game HUD and session flow. Start caches the digit, level, pause and settings objects
 * by name, applies the saved sound setting and launches LevelController, which raises difficulty
 * on a timer. Update turns each new first touch into one action: coin pickup, sound toggle, pause
 * toggle, pause-menu resume or quit, or a death-menu button that shows an ad and changes scene.
 * The static ScoretWrite and FullScoreWrite let bullets and the player draw scores into the static
 * digit objects, so GameController.Start must have run before either is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Digit objects for the saved total, drawn by FullScoreWrite after death; ND1 holds the ones
    /// digit and ND8 the ten-millions digit.
    /// </summary>
    private static GameObject ND1;
    private static GameObject ND2;
    private static GameObject ND3;
    private static GameObject ND4;
    private static GameObject ND5;
    private static GameObject ND6;
    private static GameObject ND7;
    private static GameObject ND8;

    /// <summary>
    /// Digit objects for the live score, with N1 as the ones digit; they are public static so other
    /// code can reach them.
    /// </summary>
    public static GameObject N1;
    public static GameObject N2;
    public static GameObject N3;
    public static GameObject N4;
    public static GameObject N5;
    public static GameObject N6;
    public static GameObject N7;
    public static GameObject N8;

    /// <summary>
    /// Level is the banner that LevelController shows each level, and LV1 and LV2 show the level's
    /// ones and tens digits.
    /// </summary>
    private static GameObject Level;
    private static GameObject LV1;
    private static GameObject LV2;

    private Sprite SPEAKON;
    private Sprite SPEAKOFF;

    private Sprite PLAYON;
    private Sprite PLAYOFF;

    private GameObject SettingPLAY;
    private GameObject SettingSPEK;

    private GameObject PauseScreen;

    private AudioSource CoinAuSrc;
    // Start is called before the first frame update
    void Start()
    {
        CoinAuSrc = GetComponent<AudioSource>();

        // GameObject.Find returns only active objects, so every name looked up here must be active
        // when the scene starts; Level and PauseScreen are hidden only after they have been found.
        SettingPLAY = GameObject.Find("SettingPLAY");
        SettingSPEK = GameObject.Find("SettingSPEK");

        ND1 = GameObject.Find("ND1");
        ND2 = GameObject.Find("ND2");
        ND3 = GameObject.Find("ND3");
        ND4 = GameObject.Find("ND4");
        ND5 = GameObject.Find("ND5");
        ND6 = GameObject.Find("ND6");
        ND7 = GameObject.Find("ND7");
        ND8 = GameObject.Find("ND8");

        N1 = GameObject.Find("N1");
        N2 = GameObject.Find("N2");
        N3 = GameObject.Find("N3");
        N4 = GameObject.Find("N4");
        N5 = GameObject.Find("N5");
        N6 = GameObject.Find("N6");
        N7 = GameObject.Find("N7");
        N8 = GameObject.Find("N8");

        Level = GameObject.Find("Level");
        LV1 = GameObject.Find("LV1");
        LV2 = GameObject.Find("LV2");

        Level.SetActive(false);
        PauseScreen = GameObject.Find("PauseScreen");
        PauseScreen.SetActive(false);

        SPEAKON = Resources.Load<Sprite>("SettingSPEK");
        SPEAKOFF = Resources.Load<Sprite>("SettingSPEKNO");

        PLAYON = Resources.Load<Sprite>("SettingPLAY");
        PLAYOFF = Resources.Load<Sprite>("SettingPLAYNO");

        // Any stored value other than "Y" starts the scene muted.
        string SoundSetting = PlayerPrefs.GetString("Setting_ISVOL");
        if (SoundSetting.Equals("Y"))
        {
            AudioListener.volume = 1f;
            SettingSPEK.GetComponent<SpriteRenderer>().sprite = SPEAKON;
        }
        else
        {
            AudioListener.volume = 0f;
            SettingSPEK.GetComponent<SpriteRenderer>().sprite= SPEAKOFF;
        }


        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_GAME_ID");
        }
        StartCoroutine(LevelController());
    }
    /// <summary>
    /// Shows an ad only if one is ready and otherwise returns without showing anything; callers
    /// change scene either way.
    /// </summary>
    public void ShowAd()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_GAME_ID");
        }
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

/// <summary>
/// Losing focus mid-game pauses the same way the play button does. Regaining focus does not resume;
/// the player has to press resume or play.
/// </summary>
private void OnApplicationFocus(bool hasFocus)
    {
        if (!hasFocus && !factors.isgameover)
        {
            PauseScreen.SetActive(true);
            SettingPLAY.GetComponent<SpriteRenderer>().sprite = PLAYOFF;
            Time.timeScale = 0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Only the first touch, in the frame it begins, is handled, and the else-if chain lets one
        // touch trigger at most one action, tested in this order.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (factors.IsButtonClick("CoinPrize(Clone)"))
                {
                    

                    CoinAuSrc.Play();
                    Destroy(GameObject.Find("CoinPrize(Clone)"));
                    ScoretWrite(factors.CoinScore);
                }
                else if (factors.IsButtonClick("SettingSPEK"))
                {
                    // The current state is read from AudioListener.volume, so the toggle stays in
                    // step with what Start applied from the stored setting.
                    if (AudioListener.volume == 0f)
                    {
                        PlayerPrefs.SetString("Setting_ISVOL", "Y");
                        SettingSPEK.GetComponent<SpriteRenderer>().sprite= SPEAKON;
                        AudioListener.volume = 1f;
                    }
                    else
                    {
                        PlayerPrefs.SetString("Setting_ISVOL", "N");
                        SettingSPEK.GetComponent<SpriteRenderer>().sprite = SPEAKOFF;
                        AudioListener.volume = 0f;
                    }
                }
                else if (factors.IsButtonClick("SettingPLAY")&&(!factors.isgameover))
                {
                    if (Time.timeScale == 0f)
                    {
                        PauseScreen.SetActive(false);
                        SettingPLAY.GetComponent<SpriteRenderer>().sprite = PLAYON;
                        Time.timeScale = 1f;
                    }
                    else
                    {
                        PauseScreen.SetActive(true);
                        SettingPLAY.GetComponent<SpriteRenderer>().sprite= PLAYOFF;
                        Time.timeScale = 0f;
                    }
                }
                else if ((PauseScreen.activeSelf) &&(factors.IsButtonClick("ResumePM")))
                {
                    PauseScreen.SetActive(false);
                    SettingPLAY.GetComponent<SpriteRenderer>().sprite= PLAYON;
                    Time.timeScale = 1f;
                }
                else if ((PauseScreen.activeSelf) && (factors.IsButtonClick("StartbuttonPM")))
                {
                    PauseScreen.SetActive(false);

                    // Quitting from pause adds the run's score to the saved total and caps it at
                    // 90,000,000. For example, a saved 89,990,000 plus a score of 20,000 stores
                    // 90,000,000.
                    float OldScore = PlayerPrefs.GetFloat("Setting_Score");
                    float newScore = OldScore + (float)factors.Score;
                    if(newScore> 90000000)
                    {
                        newScore = 90000000;
                    }
                    PlayerPrefs.SetFloat("Setting_Score", newScore);

                    // Time.timeScale is global and carries over a scene load, so it is set back to
                    // 1 before leaving, or the next scene would start frozen.
                    Time.timeScale = 1f;
                    factors.GOTOView("Score");
                }
                else if (factors.IsButtonClick("StartbuttonDM"))
                {
                    ShowAd();
                    factors.GOTOView("Score");
                }
                else if (factors.IsButtonClick("SettingButtonDM"))
                {
                    ShowAd();
                    factors.GOTOView("buy");
                }
            }
                
        }
    }

    /// <summary>
    /// "D8" pads to eight characters and the index Length-i-1 reads from the right. For 1234 the
    /// text is "00001234", so ND1 gets '4', ND2 '3', ND3 '2', ND4 '1', and ND5 to ND8 get '0'.
    /// </summary>
    private static void INT_TO_SPRITEND(int x)
    {
        char[] ch = x.ToString("D8").ToCharArray();

        for (int i = 0; i < ch.Length; i++)
        {
            if (i == 0)
            {
                ND1.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 1)
            {
                ND2.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 2)
            {
                ND3.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 3)
            {
                ND4.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 4)
            {
                ND5.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 5)
            {
                ND6.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 6)
            {
                ND7.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 7)
            {
                ND8.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
        }
    }

    /// <summary>
    /// Adds to factors.Score, clamps it at 90,000,000, and redraws N1..N8 from the truncated
    /// integer. For example, adding 12.9 to 100 gives 112.9, shown as 00000112.
    /// </summary>
    public static void ScoretWrite(float score)
    {
        factors.Score += score;
        if (factors.Score>90000000)
        {
            factors.Score = 90000000;
        }
        INT_TO_SPRITE((int)factors.Score);
    }
    /// <summary>
    /// Only redraws ND1..ND8; the value is truncated, so 5000.7 shows as 00005000.
    /// </summary>
    public static void FullScoreWrite(float score)
    {
        INT_TO_SPRITEND((int)score);
    }
    private static void INT_TO_SPRITE(int x)
    {
        char[] ch = x.ToString("D8").ToCharArray();

        for (int i = 0; i < ch.Length; i++)
        {
            if (i == 0)
            {
                N1.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if(i == 1)
            {
                N2.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 2)
            {
                N3.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 3)
            {
                N4.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 4)
            {
                N5.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 5)
            {
                N6.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 6)
            {
                N7.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
            else if (i == 7)
            {
                N8.GetComponent<SpriteRenderer>().sprite = factors.Char_to_Sprite(ch[ch.Length - i - 1]);
            }
        }
    }

    /// <summary>
    /// Draws only the two rightmost digits, using factors.Char_to_SpriteB: level 7 shows 0 and 7,
    /// and level 123 shows 2 and 3.
    /// </summary>
    private static void INT_TO_SPRITE_Black(int x)
    {
        char[] ch = x.ToString("D8").ToCharArray();

        for (int i = 0; i < ch.Length; i++)
        {
            if (i == 0)
            {
                LV1.GetComponent<SpriteRenderer>().sprite = factors.Char_to_SpriteB(ch[ch.Length - i - 1]);
            }
            else if ( i == 1)
            {
                LV2.GetComponent<SpriteRenderer>().sprite = factors.Char_to_SpriteB(ch[ch.Length - i - 1]);
            }
        }
    }

    /// <summary>
    /// Each pass is one level. It scales the difficulty values in factors, shows the banner for one
    /// second, then waits waitbetwwenLevel seconds. WaitForSeconds runs on scaled time, so a pause
    /// with timeScale 0 also stops level progress.
    /// </summary>
    IEnumerator LevelController()
    {

        while (!factors.isgameover)
        {

            // The changes compound. After ten passes maxZombeSpeed is about 1.63 times its start
            // value (1.05^10), GenTimer about 0.35 times (0.9^10) and the wait about 1.22 times
            // (1.02^10).
            factors.Level++;
            factors.maxZombeSpeed *= 1.05f;
            factors.GenTimer *= 0.9f;
            factors.waitbetwwenLevel *=1.02f;

            // Below level 20, ZOMBEperGEN keeps whatever value factors already holds. From level
            // 20 it rises by one every ten levels, up to 6 at level 50 and beyond.
            if (factors.Level >= 50)
            {
                factors.ZOMBEperGEN = 6;
            }
            else if ((factors.Level >= 40)&&(factors.Level < 50))
            {
                factors.ZOMBEperGEN = 5;
            }
            else if ((factors.Level >= 30) && (factors.Level < 40))
            {
                factors.ZOMBEperGEN = 4;
            }
            else if ((factors.Level >= 20) && (factors.Level < 30))
            {
                factors.ZOMBEperGEN = 3;
            }


            Level.SetActive(true);
            INT_TO_SPRITE_Black(factors.Level);
            yield return new WaitForSeconds(1f);
            Level.SetActive(false);
            yield return new WaitForSeconds(factors.waitbetwwenLevel);
        }
    }
}
