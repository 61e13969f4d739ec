/*
 * Checks boundary rules: the 90,000,000 cap on round and saved scores, the strict edges of button
 * hit tests, the shop's handling of levels above 15 and of fractional totals, and how many enemies
 * a wave holds at higher levels. Each case sets factors or prefs directly so it sits at or past a
 * limit.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void RoundScoreAndSavedTotalStopAt90Million()
    {
        StartGame();
        Engine.Step(Frame);
        factors.Score = 89999990;
        // 89999990 + 100 would be 90000090, but the display stops at 90000000.
        GameController.ScoretWrite(100);
        Assert.Equal("90000000", Digits("N"));

        PlayerPrefs.SetFloat("Setting_Score", 89999900f);
        Tap("SettingPLAY");
        Tap("StartbuttonPM");
        // 89999900 saved plus a capped round of 90000000 is stored as 9E7, not more.
        Assert.Equal(9E7f, PlayerPrefs.GetFloat("Setting_Score"));

        StartGame();
        factors.minZombeSpeed = 10f;
        factors.Score = 200;
        // With enemies no slower than 10, the round ends within three seconds, and the capped
        // total does not grow by the 200.
        Wait(3f);
        Assert.True(factors.isgameover);
        Assert.Equal(9E7f, PlayerPrefs.GetFloat("Setting_Score"));
        Assert.Equal("90000000", Digits("ND"));
    }

    [Fact]
    public void ButtonClickCountsOnlyStrictlyInsideAnActiveButton()
    {
        StartGame();
        // SettingSPEK is 2 by 2 around (13, 8.5): 36 pixels a unit from the screen's centre (640, 360).
        foreach (var (x, y, inside) in new[] { (1143f, 666f, true), (1108f, 701f, true), (1144f, 666f, false), (1108f, 702f, false), (1200f, 666f, false) })
        {
            Engine.Touch(new Vector2(x, y));
            Assert.Equal(inside, factors.IsButtonClick("SettingSPEK"));
            Engine.Step(Frame);
        }
        // A name with no button gives false rather than failing.
        Engine.Touch(new Vector2(640f, 180f));
        Assert.False(factors.IsButtonClick("NoSuchButton"));
    }

    [Fact]
    public void ShopDrawsLevelsAbove15AsFullAndOffersNoMoreAndTruncatesTheTotal()
    {
        PlayerPrefs.SetInt("Setting_BC", 20);
        PlayerPrefs.SetInt("Setting_BS", 15);
        PlayerPrefs.SetFloat("Setting_Score", 1234.9f);
        Open("buy");
        // Levels 20 and 15 both fill the last bar slot.
        Assert.Equal("itembar", Sprite("BCI15"));
        Assert.Equal("itembar", Sprite("BSI15"));
        // 1234.9 is shown truncated as 1234.
        Assert.Equal("00001234", Digits("NM"));
        Tap("itemplusBC");
        Tap("itemplusBS");
        // At level 15 or more, the plus buttons open no purchase dialog.
        Assert.False(Shown("MSG"));
    }

    [Fact]
    public void WavesGrowFromLevel20On()
    {
        // Level is set before the first frame. Each pair gives a level and its enemies per wave:
        // one more every ten levels from 19 on, while 18 keeps 2.
        foreach (var (level, perWave) in new[] { (18, 2), (19, 3), (29, 4), (39, 5), (49, 6) })
        {
            StartGame();
            factors.Level = level;
            Engine.Step(Frame);
            Assert.Equal(perWave, factors.ZOMBEperGEN);
        }
    }
}
