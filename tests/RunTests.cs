/*
 * Drives runs in scene 1 with keys, swipes, touches, waits and trigger meetings, then checks
 * lanes, jumps, pickups, power-ups, hurdles, score, levels and spawning. RoosterController keeps
 * static state across loads, so tests read platformSelect before acting and compare against it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>
    /// Single throws unless exactly one active FirstPlatform object exists, so this also checks
    /// that only one alternative is shown.
    /// </summary>
    static GameObject FirstPlatform() => Host.Objects.Single(o => o.name.StartsWith("FirstPlatform") && o.activeSelf);
    /// <summary>
    /// Coins sit two levels below a platform: its only child has one child, and that child's
    /// children are the coins.
    /// </summary>
    static Transform[] CoinsOf(GameObject platform) => platform.transform.Cast<Transform>().Single().Cast<Transform>().Single().Cast<Transform>().ToArray();
    static Animator Anim => Find("Player").GetComponent<Animator>();

    [Fact]
    public void RunStartHidesTheBannerResetsTheRunAndAlternatesTheFirstPlatform()
    {
        Load(0);
        // These stale values must be reset to false and a speed of 8 when the run starts.
        RoosterController.gameOver = true;
        RoosterController.platformBackSpeed = 99;
        var select = RoosterController.platformSelect;
        Play("click Play");
        Assert.False(AdsManager.bannerShown);
        Assert.Equal("FirstPlatform" + (select == 0 ? 0 : 1), FirstPlatform().name);
        Assert.Equal((false, 8f), (RoosterController.gameOver, RoosterController.platformBackSpeed));
        Load(1);
        Assert.Equal("FirstPlatform" + (select == 0 ? 1 : 0), FirstPlatform().name);
    }

    [Fact]
    public void ArrowsAndSwipesMoveBetweenLanesAndJump()
    {
        Load(1);
        // Lanes sit at x = -3, 0 and 3, and seven seconds of waiting lets a lane change finish.
        Play("press RightArrow", "wait 7");
        Assert.Equal(3, PlayerAt.x, 1);
        Play("swipe -100 0", "swipe -100 0", "wait 8");
        Assert.Equal(-3, PlayerAt.x, 1);
        Play("press RightArrow", "wait 7");
        Assert.Equal(0, PlayerAt.x, 1);
        Play("swipe 0 100");
        Assert.Equal("jump", Anim.state);
    }

    [Fact]
    public void NoMovePastAnOuterLaneNorOnAShortSwipe()
    {
        Load(1);
        Play("press LeftArrow", "press LeftArrow", "swipe -100 0", "wait 7");
        Assert.Equal(-3, PlayerAt.x, 1);
        // Neither a 60-pixel sideways swipe nor a 100 by 150 swipe, whose larger part is upward,
        // moves the player sideways.
        Play("swipe 60 0", "swipe 100 150", "wait 7");
        Assert.Equal(-3, PlayerAt.x, 1);
    }

    [Fact]
    public void AJumpDuringAJumpClearsRunAndSetsItAgainLater()
    {
        Load(1);
        // A jump pressed during another jump clears run. At 1.0 seconds after the first press it
        // is still clear, and by 1.2 seconds it is set again.
        Play("press UpArrow", "press UpArrow");
        Assert.False(Anim.GetBool("run"));
        Play("wait 0.5", "press UpArrow", "wait 0.5");
        Assert.False(Anim.GetBool("run"));
        Play("wait 0.2");
        Assert.True(Anim.GetBool("run"));
        Assert.Equal("jump", Anim.state);
    }

    [Fact]
    public void ACoinIsCountedSavedAtOnceAndRemoved()
    {
        Load(1);
        var coins = Active("coin").Length;
        // The pickup updates the counter and writes TotalCoins at once, which Saved sees by
        // re-reading the file.
        Play("meet coin");
        Assert.Equal("1", Text("CoinsText"));
        Assert.Equal(1, Saved("TotalCoins"));
        Assert.Equal(coins - 1, Active("coin").Length);
        Assert.NotNull(Find("CoinParticles(Clone)"));
        Assert.Equal("coin", Find("Player").GetComponent<AudioSource>().lastPlayed.name);
    }

    [Fact]
    public void FlyingRaisesThePlayerAndLandingBlinksTheMesh()
    {
        Load(1);
        // Flying lifts the player to y = 60 and spawns three coins under UpCoinsMS(Clone). Landing
        // brings it back to y = 50 and blinks the mesh off until 0.25 seconds.
        Play("meet flycoin", "wait 8");
        Assert.True(Find("FlyingAnim").activeSelf);
        Assert.Equal(60, PlayerAt.y, 1);
        Assert.Equal(3, Host.Objects.Count(o => o.tag == "coin" && o.transform.parent?.gameObject.name == "UpCoinsMS(Clone)"));
        Play("meet landTrig");
        var mesh = Find("Mesh").GetComponent<SkinnedMeshRenderer>();
        Assert.False(mesh.enabled);
        Play("wait 0.25");
        Assert.True(mesh.enabled);
        Play("wait 8");
        Assert.Equal(50, PlayerAt.y, 1);
        Assert.True(mesh.enabled);
        Assert.False(Find("FlyingAnim").activeSelf);
        Play("press O");
        Assert.False(mesh.enabled);
        Play("press O");
        Assert.True(mesh.enabled);
    }

    [Fact]
    public void TheMagnetPullsNearCoinsForItsDuration()
    {
        Load(1);
        var coins = CoinsOf(FirstPlatform());
        // At 4 seconds the bar is half full and the coins have been pulled to z -500 and -480; by
        // 8.1 seconds everything is off, so the magnet lasts about 8 seconds.
        Play("meet magnetCoin", "wait 4");
        Assert.True(Find("MagnetIndicator").activeSelf);
        Assert.Equal(0.5, Find("MagnetBar").GetComponent<Image>().fillAmount, 1);
        Assert.Equal(-500, coins[0].position.z, 1);
        Assert.Equal(-480, coins[1].position.z, 1);
        Play("wait 4.1");
        Assert.False(Find("MagnetIndicator").activeSelf || Find("MagnetCanvas").activeSelf || coinMagnetEffect.magnetActive);
    }

    [Fact]
    public void TheShieldIgnoresHurdlesForItsDuration()
    {
        Load(1);
        // While the shield is up a hurdle does not end the run; after 8.1 seconds it has worn off.
        Play("meet shieldCoin", "meet hurdle");
        Assert.True(Find("ShieldIndicator").activeSelf);
        Assert.False(RoosterController.gameOver);
        Play("wait 8.1");
        Assert.False(Find("ShieldIndicator").activeSelf || Find("ShieldCanvas").activeSelf);
        Play("meet hurdle");
        Assert.True(RoosterController.gameOver);
    }

    [Fact]
    public void AHurdleEndsTheRunAndStopsTheScore()
    {
        Load(1);
        Play("wait 2", "meet hurdle");
        Assert.True(RoosterController.gameOver);
        Assert.Equal("death", Anim.state);
        var score = Text("ScoreText");
        Play("wait 1");
        Assert.Equal(score, Text("ScoreText"));
        Assert.Equal(score, Text("YourScore"));
    }

    [Fact]
    public void HurdlesAreIgnoredForTwoSecondsAfterLanding()
    {
        Load(1);
        // Landing opens a grace window in which a hurdle at 1.9 seconds is ignored and one at 2.1
        // seconds ends the run.
        Play("meet landTrig", "wait 1.9", "meet hurdle");
        Assert.False(RoosterController.gameOver);
        Play("wait 0.2", "meet hurdle");
        Assert.True(RoosterController.gameOver);
    }

    [Fact]
    public void TheScoreGrowsWithTheLevelAndSavesTheHighScore()
    {
        Load(1);
        // One second scores 2 and beats the missing high score, which is saved at once. At 26
        // seconds one level-up has raised the speed from 8 to 8.5, and the score reads 54.
        Play("wait 1");
        Assert.Equal("2", Text("ScoreText"));
        Assert.True(Find("HighScoreLabel").activeSelf);
        Assert.Equal(2, Saved("HighScore"));
        Play("wait 25");
        Assert.Equal(8.5f, RoosterController.platformBackSpeed);
        Assert.Equal("54", Text("ScoreText"));
    }

    [Fact]
    public void LevelsStopAtTen()
    {
        Load(1);
        // Many level-ups pass in 1600 one-second frames, yet the speed stops at 8 + 9 * 0.5 =
        // 12.5.
        for (int i = 0; i < 1600; i++) Host.Frame(1);
        Assert.Equal(8 + 9 * 0.5f, RoosterController.platformBackSpeed);
    }

    [Fact]
    public void TheSpawnerAlternatesItsPrefabs()
    {
        Load(1);
        var select = RoosterController.platformSelect;
        // Each enter spawns SecondPlatform{platformSelect}(Clone) and flips platformSelect, so two
        // entries give one of each and, with the first platform, three active platforms.
        Play("enter");
        Assert.NotNull(Find($"SecondPlatform{select}(Clone)"));
        Assert.Equal(1 - select, RoosterController.platformSelect);
        Play("enter");
        Assert.NotNull(Find($"SecondPlatform{1 - select}(Clone)"));
        Assert.Equal(3, Active("platform").Length);
    }

    [Fact]
    public void TheReuseSetHidesCoinsAndShowsThemAgainOnAReusedPlatform()
    {
        Load(1, "reuse");
        var coin = Active("coin")[0];
        Play("meet coin");
        Assert.False(coin.activeSelf);
        Assert.Equal("1", Text("CoinsText"));
        var select = RoosterController.platformSelect;
        // In the reuse set, entering shows the scene's own platforms instead of cloning them, and
        // it shows their hidden coins again.
        Play("enter");
        Assert.True(Find($"Platform{select}").activeSelf);
        var second = Find($"SecondPlatform{1 - select}");
        var hidden = CoinsOf(second)[0].gameObject;
        hidden.SetActive(false);
        Play("enter");
        Assert.True(second.activeSelf && hidden.activeSelf);
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Canceled })
        {
            Input.touches = new[] { new Touch { phase = phase, position = new Vector2(phase == TouchPhase.Began ? 500 : 600, 1000) } };
            Host.Frame();
        }
        Play("swipe -100 0", "wait 7");
        Assert.Equal(0, PlayerAt.x, 1);
        Play("press RightArrow", "wait 7", "meet hurdle", "wait 1");
        Assert.Equal(3, PlayerAt.x, 1);
        Assert.Equal("death", Anim.state);
        Assert.Equal(Text("ScoreText"), Text("YourScore"));
    }

    [Fact]
    public void TheBackupSetInstantiatesItsFirstPlatformAndPlays()
    {
        Load(1, "backup");
        // The backup set instantiates exactly one first platform, and here a 40-pixel swipe is
        // enough to change lanes.
        Assert.Single(Host.Objects, o => o.name.StartsWith("FirstPlatform") && o.name.EndsWith("(Clone)"));
        Play("swipe 40 0", "wait 7");
        Assert.Equal(3, PlayerAt.x, 1);
        Play("meet landTrig", "meet hurdle");
        Assert.False(RoosterController.gameOver);
        Play("wait 2", "meet hurdle");
        Assert.True(RoosterController.gameOver);
        Assert.Equal("death", Anim.state);
    }
}
