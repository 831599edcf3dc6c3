/*
 * Checks the main menu in scene 0. It shows saved scores and the saved sound setting on load,
 * toggles and saves sound, opens and closes a quit prompt on Escape, and uses its buttons to open
 * links or load the run. Inputs are set through PlayerPrefs or static flags before Load, because
 * the scene reads them as it starts.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartShowsSavedScoresAdsAndSavedSound()
    {
        PlayerPrefs.SetInt("HighScore", 42);
        PlayerPrefs.SetInt("TotalCoins", 7);
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.Save();
        // These values are the opposite of what the menu should leave, so the asserts show that
        // loading restores a time scale of 1 and shows both ads.
        Time.timeScale = 0;
        AdsManager.bannerShown = AdsManager.interstitialShown = false;
        Load(0);
        Assert.Equal("42", Text("Score"));
        Assert.Equal("7", Text("Coins"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(AdsManager.bannerShown && AdsManager.interstitialShown);
        Assert.True(Find("soundOff").activeSelf);
        Assert.False(Find("soundOn").activeSelf);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void SoundStartsOnWithoutAKeyAndTheToggleIsSaved()
    {
        // The fresh prefs file has no sound key, so sound starts on at volume 1.
        Load(0);
        Assert.True(Find("soundOn").activeSelf);
        Assert.Equal(1, AudioListener.volume);
        // Clicking the on icon turns sound off and writes 0 to the file at once; the reload then
        // shows that value being read back.
        Play("click soundOnM");
        Assert.Equal((false, true, 0f, 0), (Find("soundOn").activeSelf, Find("soundOff").activeSelf, AudioListener.volume, Saved("sound")));
        Load(0);
        Assert.Equal(0, AudioListener.volume);
        Play("click soundOffM");
        Assert.Equal((true, false, 1f, 1), (Find("soundOn").activeSelf, Find("soundOff").activeSelf, AudioListener.volume, Saved("sound")));
    }

    [Fact]
    public void EscapeOpensTheQuitPromptAndEscapeOrNoClosesIt()
    {
        Load(0);
        Play("press Escape");
        Assert.True(Find("QuitPanel").activeSelf);
        Assert.False(Find("MainMenuBtn").activeSelf);
        Play("press Escape");
        Assert.False(Find("QuitPanel").activeSelf);
        Assert.True(Find("MainMenuBtn").activeSelf);
        // No closes the prompt just as a second Escape does, and only Yes sets the quit flag.
        Play("press Escape", "click No");
        Assert.False(Find("QuitPanel").activeSelf);
        Play("press Escape");
        Assert.True(Find("QuitPanel").activeSelf);
        Assert.False(Host.quit);
        Play("click Yes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void ButtonsOpenTheStoreAndPlayLoadsTheRun()
    {
        Load(0);
        Play("click MoreBtnFun");
        Assert.Contains("developer", Host.openedURL);
        Assert.Equal("tick", Find("MainMenuManager").GetComponent<AudioSource>().lastPlayed.name);
        Play("click Rooster2LinkFun");
        Assert.Contains("sequel", Host.openedURL);
        Play("click Play");
        Assert.Null(Find("MainMenuManager"));
        Assert.NotNull(Find("Player").GetComponent<RoosterController>());
    }
}
