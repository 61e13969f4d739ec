/*
 * Plays whole rounds of the main scene through the Play helpers and checks firing, enemy waves,
 * hits, coins, levels, sound, pause, focus loss and death. Each test begins from the menu with
 * StartGame, and most then step one Frame so the game scripts have run before anything is read.
 * Time passes only through Wait, Touch, Tap and Press, so every delay below is a whole number of
 * 0.02 s frames. Several tests overwrite fields of factors after the start to make spawns, speeds
 * or the score predictable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// Looked up again on each use, so it reflects whatever scene is current.
    /// </summary>
    static GameObject Player => GameObject.Find("Player");

    /// <summary>
    /// Returns velocities rather than objects, so tests count bullets by direction: a negative x
    /// means fired to the left.
    /// </summary>
    static Vector2[] Bullets()
    {
        return Named("Bullet").Select(b => b.GetComponent<Rigidbody2D>().velocity).ToArray();
    }

    [Fact]
    public void KeyAndTapTurnThePlayerAndFireWhileSlotsAreFree()
    {
        // Two bullets at a time, so the first shot fills both slots and the tap below cannot add a
        // third.
        PlayerPrefs.SetInt("Setting_BC", 2);
        StartGame();
        Engine.Step(Frame);
        Press(KeyCode.LeftArrow);
        // Four frames; with the default Setting_BS of 4, each bullet flies at 40 units a second,
        // leftward here.
        Wait(0.08f);
        Assert.Equal(180f, Player.transform.eulerAngles.y);
        Assert.Equal(2, Bullets().Count(v => v.x == -40f));
        Assert.Equal(1, Player.GetComponents<AudioSource>()[0].plays);

        // x 1000 lies right of the 1280-wide screen's centre at 640, so the player turns back to
        // face right.
        Touch(new Vector2(1000f, 300f));
        Wait(0.06f);
        Assert.Equal(0f, Player.transform.eulerAngles.y);
        // Still two bullets, so the turn fired nothing while both slots were taken.
        Assert.Equal(2, Bullets().Length);

        // After half a second the first bullets are gone, which frees both slots for the next tap.
        Wait(0.5f);
        Assert.Empty(Bullets());
        Touch(new Vector2(1000f, 300f));
        Wait(0.08f);
        Assert.Equal(2, Bullets().Count(v => v.x == 40f));
    }

    [Fact]
    public void AWaveOfOneKindComesFromOneSideTowardThePlayer()
    {
        StartGame();
        Engine.Step(Frame);
        var wave = Named("Zombe");
        // The whole wave is there after the first frame, one object per ZOMBEperGEN.
        Assert.Equal(factors.ZOMBEperGEN, wave.Count);
        Assert.Single(wave.Select(z => z.name).Distinct());
        foreach (var enemy in wave)
        {
            float x = enemy.transform.position.x;
            float speed = enemy.GetComponent<Rigidbody2D>().velocity.x;
            // Each enemy starts beyond 25.5 units out, on the same side as the first, and moves
            // toward the centre, so x and velocity have opposite signs.
            Assert.True(Mathf.Abs(x) > 25.5f && x * wave[0].transform.position.x > 0);
            Assert.True(x * speed < 0);
            Assert.InRange(Mathf.Abs(speed), factors.minZombeSpeed, factors.maxZombeSpeed);
            // Those on the right are turned by -180 so they face left.
            Assert.Equal(x > 0 ? -180f : 0f, enemy.transform.eulerAngles.y);
            Assert.Equal("zombe", enemy.tag);
        }
    }

    [Fact]
    public void ABulletHitScoresTheEnemySpeedStopsAndRemovesIt()
    {
        StartGame();
        // One enemy at exactly 8 units a second makes the hit's score predictable.
        factors.ZOMBEperGEN = 1;
        factors.minZombeSpeed = 8f;
        factors.maxZombeSpeed = 8f;
        Engine.Step(Frame);
        var enemy = Named("Zombe").Single();
        // Gives the enemy 1.2 s to walk in before firing toward the side it is on.
        Wait(1.2f);
        Press(enemy.transform.position.x > 0 ? KeyCode.RightArrow : KeyCode.LeftArrow);
        Wait(0.4f);
        // The round score equals the speed of the enemy that was hit, 8.
        Assert.Equal("00000008", Digits("N"));
        Assert.Equal(0f, enemy.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Contains("isdead", enemy.GetComponent<Animator>().triggers);
        Assert.Equal(0, factors.bulletcount);
        // The dead enemy stays until DestroyTime has passed.
        Assert.Contains(enemy, Engine.ActiveObjects);
        Wait(factors.DestroyTime);
        Assert.DoesNotContain(enemy, Engine.ActiveObjects);
    }

    [Fact]
    public void ATappedCoinScores100AndAnUntappedOneGoesAfter2s()
    {
        StartGame();
        // No enemies, and a coin every 0.5 s exactly, so the first one is there after 26 frames.
        factors.ZOMBEperGEN = 0;
        factors.MinCoinTime = 0.5f;
        factors.MaxCoinTime = 0.5f;
        Wait(0.52f);
        Tap("CoinPrize(Clone)");
        Assert.Empty(Named("CoinPrize"));
        Assert.Equal("00000100", Digits("N"));
        // The tap's sound comes from the controller's AudioSource, not the player's.
        Assert.Equal(1, GameObject.Find("GameController").GetComponent<AudioSource>().plays);

        Wait(0.5f);
        var coin = Named("CoinPrize").Single();
        // A coin left alone survives 98 frames and is gone two frames later, at 2 s.
        Wait(1.96f);
        Assert.Contains(coin, Engine.ActiveObjects);
        Wait(0.04f);
        Assert.DoesNotContain(coin, Engine.ActiveObjects);
    }

    [Fact]
    public void EachLevelShowsItsNumberForASecondAndSpeedsUp()
    {
        StartGame();
        factors.ZOMBEperGEN = 0;
        Engine.Step(Frame);
        // Two digit objects, LV2 and LV1, show the level.
        Assert.Equal("01", Digits("LV", 2));
        float speed = factors.maxZombeSpeed;
        float timer = factors.GenTimer;
        Wait(1f);
        // The Level banner is hidden again after one second.
        Assert.False(Shown("Level"));
        Wait(factors.waitbetwwenLevel);
        Assert.Equal("02", Digits("LV", 2));
        // Each level multiplies the top enemy speed by 1.05 and the spawn timer by 0.9; for
        // example, a top speed of 10 becomes 10.5. The check compares to four decimal places.
        Assert.Equal(speed * 1.05f, factors.maxZombeSpeed, 4);
        Assert.Equal(timer * 0.9f, factors.GenTimer, 4);
    }

    [Fact]
    public void SpeakerButtonTogglesAndStoresTheSoundSetting()
    {
        StartGame();
        Engine.Step(Frame);
        // Full volume with the default Setting_ISVOL of Y.
        Assert.Equal(1f, AudioListener.volume);
        Tap("SettingSPEK");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("N", PlayerPrefs.GetString("Setting_ISVOL"));
        Assert.Equal("SettingSPEKNO", Sprite("SettingSPEK"));
        Tap("SettingSPEK");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("Y", PlayerPrefs.GetString("Setting_ISVOL"));

        // A stored N must mute the next round from its first frame.
        PlayerPrefs.SetString("Setting_ISVOL", "N");
        StartGame();
        Engine.Step(Frame);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void PauseStopsPlayUntilPlayOrResumeIsTapped()
    {
        StartGame();
        Engine.Step(Frame);
        // Runs twice: each pass pauses with SettingPLAY, then resumes with SettingPLAY itself the
        // first time and with ResumePM the second.
        foreach (string resume in new[] { "SettingPLAY", "ResumePM" })
        {
            Tap("SettingPLAY");
            Assert.True(Shown("PauseScreen"));
            var enemy = Named("Zombe").First();
            float x = enemy.transform.position.x;
            int bullets = Named("Bullet").Count;
            // While paused, a key fires nothing and enemies stay put, even over 25 frames.
            Press(KeyCode.RightArrow);
            Wait(0.5f);
            Assert.Equal(bullets, Named("Bullet").Count);
            Assert.Equal(x, enemy.transform.position.x);
            Tap(resume);
            Assert.False(Shown("PauseScreen"));
            Wait(0.1f);
            // Motion returns within five frames of resuming.
            Assert.NotEqual(x, enemy.transform.position.x);
        }
    }

    [Fact]
    public void QuitFromPauseSavesTheScoreAndTheMenuRuns()
    {
        // On quitting, the round score is added to this stored total: 1000 + 250 = 1250.
        PlayerPrefs.SetFloat("Setting_Score", 1000f);
        StartGame();
        Engine.Step(Frame);
        factors.Score = 250;
        Tap("SettingPLAY");
        Tap("StartbuttonPM");
        Assert.Equal("Score", Engine.SceneName);
        Assert.Equal(1250f, PlayerPrefs.GetFloat("Setting_Score"));
        // The menu's first frame; ten frames after it, buyflag first shows.
        Engine.Step(Frame);
        // The menu has its own single walking enemy.
        var enemy = Named("Zombe").Single();
        float x = enemy.transform.position.x;
        Wait(0.2f);
        Assert.NotEqual(x, enemy.transform.position.x);
        Assert.True(Shown("buyflag"));
    }

    [Fact]
    public void LosingFocusPausesAndRegainingItKeepsThePause()
    {
        StartGame();
        Engine.Step(Frame);
        // Losing focus pauses at once and sets timeScale to 0.
        Engine.Focus(false);
        Assert.True(Shown("PauseScreen"));
        Assert.Equal(0f, Time.timeScale);
        // Regaining focus does not resume play; the pause screen stays.
        Engine.Focus(true);
        var enemy = Named("Zombe").First();
        float x = enemy.transform.position.x;
        Wait(0.2f);
        Assert.True(Shown("PauseScreen"));
        Assert.Equal(x, enemy.transform.position.x);
    }

    /// <summary>
    /// Starts a round with fast enemies and a round score, and waits until one reaches the player.
    /// </summary>
    static void Die(float score)
    {
        StartGame();
        // Both bounds at 10, so every enemy walks at exactly 10 units a second.
        factors.minZombeSpeed = 10f;
        factors.maxZombeSpeed = 10f;
        factors.Score = score;
        Wait(3f);
    }

    [Fact]
    public void AnEnemyReachingThePlayerEndsTheRoundAndShowsTheDeathMenu()
    {
        // 500 stored plus 300 from the round gives the 800 checked below.
        PlayerPrefs.SetFloat("Setting_Score", 500f);
        Die(300);
        Assert.True(factors.isgameover);
        Assert.True(Shown("DeathMenu"));
        Assert.Equal(800f, PlayerPrefs.GetFloat("Setting_Score"));
        Assert.Equal("00000800", Digits("ND"));
        Assert.Contains("isdead", Player.GetComponent<Animator>().triggers);
        // The player's second AudioSource plays once at death.
        Assert.Equal(1, Player.GetComponents<AudioSource>()[1].plays);
        // No new enemies appear after death: every enemy present 3 s later was already there at 1
        // s.
        Wait(1f);
        var left = Named("Zombe");
        Wait(2f);
        Assert.All(Named("Zombe"), z => Assert.Contains(z, left));

        // The death menu's start button returns to the menu scene, and its setting button leads to
        // the shop.
        Tap("StartbuttonDM");
        Assert.Equal("Score", Engine.SceneName);
        Die(0);
        Tap("SettingButtonDM");
        Assert.Equal("buy", Engine.SceneName);
    }
}
