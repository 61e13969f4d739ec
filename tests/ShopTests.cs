/*
 * Drives the shop scene from stored points and upgrade levels and checks its level bars, prices,
 * purchase dialog and exits. A plus button opens the MSG dialog with the price in the NS digits.
 * YESBM buys if the points cover the price and otherwise shows ErrorMSG; NOBM or Escape cancels
 * without changing prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    /// <summary>
    /// Draws a 15-slot bar as text, with '#' for each slot that has the itembar sprite; level 4
    /// gives four # then eleven dots.
    /// </summary>
    static string Bar(string prefix)
    {
        return string.Concat(Enumerable.Range(1, 15).Select(i => Sprite(prefix + i) == "itembar" ? '#' : '.'));
    }

    [Fact]
    public void ShopBuysALevelWithEnoughPointsAndWarnsOrCancelsOtherwise()
    {
        PlayerPrefs.SetFloat("Setting_Score", 20000f);
        PlayerPrefs.SetInt("Setting_BC", 1);
        PlayerPrefs.SetInt("Setting_BS", 4);
        Open("buy");
        Assert.Equal("00020000", Digits("NM"));
        Assert.Equal("#..............", Bar("BCI"));
        Assert.Equal("####...........", Bar("BSI"));

        Tap("itemplusBC");
        // The next bullet-count level costs 12000, leaving 8000 of the 20000.
        Assert.Equal("00012000", Digits("NS"));
        Tap("YESBM");
        Assert.False(Shown("MSG"));
        Assert.Equal(2, PlayerPrefs.GetInt("Setting_BC"));
        Assert.Equal(8000f, PlayerPrefs.GetFloat("Setting_Score"));
        Assert.Equal("00008000", Digits("NM"));
        Assert.Equal("##.............", Bar("BCI"));

        Tap("itemplusBC");
        // 8000 points cannot pay for the next level, so the error message shows and nothing is
        // spent.
        Tap("YESBM");
        Assert.True(Shown("ErrorMSG"));
        Tap("ErrorMSG");
        Assert.False(Shown("ErrorMSG"));
        Tap("itemplusBS");
        Tap("NOBM");
        Assert.False(Shown("MSG"));
        Assert.Equal(8000f, PlayerPrefs.GetFloat("Setting_Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("Setting_BC"));
        Assert.Equal(4, PlayerPrefs.GetInt("Setting_BS"));
    }

    [Fact]
    public void EscapeClosesADialogElseLeavesAndStartButtonLeaves()
    {
        Open("buy");
        Tap("itemplusBS");
        Assert.True(Shown("MSG"));
        Press(KeyCode.Escape);
        Assert.False(Shown("MSG"));
        Assert.Equal("buy", Engine.SceneName);
        // With no dialog open, Escape leaves the shop for the menu.
        Press(KeyCode.Escape);
        Assert.Equal("Score", Engine.SceneName);

        Open("buy");
        Tap("StartbuttonBM");
        Assert.Equal("Score", Engine.SceneName);
    }
}
