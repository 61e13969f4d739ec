/*
 * Opens the menu scene on empty prefs and checks what it stores and shows, its walking enemy, and
 * where its buttons lead. The menu writes default upgrade and sound settings, draws the stored
 * total in eight digits and blinks buyflag. Startbutton carries the stored upgrade levels into
 * factors for the main scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuStoresDefaultsShowsTotalAndBlinksBuyflag()
    {
        // Empty prefs get Setting_BC 1, Setting_BS 4 and Setting_ISVOL Y written.
        Open("Score");
        Assert.Equal(1, PlayerPrefs.GetInt("Setting_BC"));
        Assert.Equal(4, PlayerPrefs.GetInt("Setting_BS"));
        Assert.Equal("Y", PlayerPrefs.GetString("Setting_ISVOL"));
        Assert.Equal("00000000", Digits("N"));
        Assert.False(Shown("buyflag"));
        // Counted from the first frame: hidden for 0.2 s, shown for 1 s, then hidden again.
        Wait(0.18f);
        Assert.False(Shown("buyflag"));
        Wait(0.02f);
        Assert.True(Shown("buyflag"));
        Wait(0.98f);
        Assert.True(Shown("buyflag"));
        Wait(0.02f);
        Assert.False(Shown("buyflag"));

        PlayerPrefs.SetFloat("Setting_Score", 1234f);
        Open("Score");
        Assert.Equal("00001234", Digits("N"));
    }

    [Fact]
    public void MenuEnemyWalksInEvery0_7sAndIsRemovedOnceAcross()
    {
        Open("Score");
        var first = Named("(Clone)").Single();
        float side = first.transform.position.x;
        // Spawns about 26 units off centre; precision 0 rounds both values before comparing.
        Assert.Equal(26f, Mathf.Abs(side), 0);
        Wait(0.68f);
        Assert.Single(Named("(Clone)"));
        Wait(0.02f);
        // A second enemy arrives 0.7 s after the first.
        Assert.Equal(2, Named("(Clone)").Count);
        Wait(11f);
        Assert.DoesNotContain(first, Engine.ActiveObjects);
        // Removed only after crossing to the other side, beyond 17.7 units out.
        Assert.True(first.transform.position.x * side < 0 && Mathf.Abs(first.transform.position.x) > 17.7f);
    }

    [Fact]
    public void StartButtonOpensGameWithSavedUpgradesAndSettingButtonOpensShop()
    {
        PlayerPrefs.SetInt("Setting_BC", 3);
        PlayerPrefs.SetInt("Setting_BS", 5);
        StartGame();
        Assert.Equal("main", Engine.SceneName);
        Assert.Equal(3, factors.bulletcountonetime);
        Assert.Equal(3, factors.Maxbulletcount);
        // Setting_BS 5 gives bullet speed 50, against 40 for the default of 4.
        Assert.Equal(50f, factors.Bulletspeed);

        Open("Score");
        Tap("SettingButton");
        Assert.Equal("buy", Engine.SceneName);
    }

    [Fact]
    public void StatfunctionsGotoViewLoadsTheNamedScene()
    {
        Open("Score");
        new GameObject("Statfunctions").AddComponent<Statfunctions>().GOTOView("buy");
        Assert.Equal("buy", Engine.SceneName);
    }
}
