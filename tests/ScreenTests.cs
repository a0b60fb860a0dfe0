/*
 * Walks the menus and screens: where each button leads, the stage and level buttons with their
 * locks, results and pause, the sound preference kept in PlayerPrefs.txt, and the ad lines the
 * game prints. A screen is read with Play.Last, which keeps the output from its last line starting
 * with "[", the latest screen's header. Each test runs in a fresh context through Play.Elsewhere;
 * most start with a new data folder, and some start with a saved or prepared one.
 */
using System.IO;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// The exact lines printed when the banner is shown at the bottom and when it is hidden.
    /// </summary>
    const string Shown = "ad: banner banner-ad-unit-placeholder 320x50 shown at Bottom";
    const string Hidden = "ad: banner banner-ad-unit-placeholder hidden";

    /// <summary>
    /// Clicks a button of a display as the engine would, even when it is not interactable.
    /// </summary>
    static void Press(UIManager.DisplayType display, string name)
    {
        // Invoking onClick directly skips the interactable check, so a locked button's own handler
        // must refuse.
        UIManager.Instance.displays[display].transform.FindChild(name).GetComponent<Button>().onClick.Invoke();
    }

    [Fact]
    public void TheMainMenuOpensItsScreensAndResumesTheLastUnlockedLevel()
    {
        if (Play.Elsewhere()) return;
        Play.Start(LevelTests.OldSave());
        // Play leads to the tutorial until Exit passes it; after that Play leads to the stages.
        Assert.Contains("[Tutorial]", Play.Last(Play.Do("click PlayButton")));
        Assert.Contains("[MainMenu]", Play.Last(Play.Do("click ExitButton")));
        Assert.Contains("[Worlds]", Play.Last(Play.Do("click PlayButton")));
        Assert.Contains("[MainMenu]", Play.Last(Play.Do("click BackButton")));
        Assert.Contains("[Tutorial]", Play.Last(Play.Do("click TutorialButton")));
        Play.Do("click ExitButton");
        Assert.Contains("[Preferences]", Play.Last(Play.Do("click PreferencesButton")));
        // With this save Resume names 1-2 and opens it, its counter at 0/5.
        Assert.Contains("button ResumeButton: Resume 1-2", Play.Last(Play.Do("click BackButton")));
        Assert.Contains("CounterText: 0/5", Play.Do("click ResumeButton"));
    }

    [Fact]
    public void StagesAndLevelsShowTheirButtonsAndBackReturns()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        var output = Play.Do("click PlayButton", "click ExitButton", "click PlayButton");
        // Buttons are named from 0 and labelled from 1; Stage 2 is locked, and a stage's 45
        // matches its fifteen levels at 3 each.
        Assert.Contains("button 0: Stage 1 | 0/45", output);
        Assert.Contains("button 1 (not interactable): Stage 2 | 0/45", output);
        output = Play.Do("click 0");
        Assert.Contains("button 0: 1-1 | 0/3", output);
        Assert.Contains("button 1 (not interactable): 1-2 | 0/3", output);
        Assert.Contains("button 14 (not interactable): 1-15 | 0/3", output);
        // The levels are also opened from the results of a level, and Back still leads up.
        Assert.Contains("[Levels]", Play.Last(Play.Do("click 0", "wait 12", "click LevelsButton")));
        Assert.Contains("[Worlds]", Play.Last(Play.Do("click BackButton")));
        Assert.Contains("[MainMenu]", Play.Last(Play.Do("click BackButton")));
    }

    [Fact]
    public void ALockedStageOrLevelCannotBeOpened()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Do("click PlayButton", "click ExitButton", "click PlayButton");
        // The press on locked Stage 2 leaves the Worlds screen in place, and the one on locked 1-2
        // opens no level.
        Press(UIManager.DisplayType.Worlds, "1");
        Assert.Equal(UIManager.DisplayType.Worlds, UIManager.Instance.currentDisplay);
        Play.Do("click 0");
        Press(UIManager.DisplayType.Levels, "1");
        Assert.Equal(UIManager.DisplayType.Levels, UIManager.Instance.currentDisplay);
        Assert.Null(GameControl.Instance.CurrentLevel);
    }

    [Fact]
    public void ResultsShowStarsScoreAndHighScoreWithTheirSounds()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // Level 1-1 lost: a web spun across the egg's way makes it miss.
        var output = Play.Last(Play.Do("wait 3.5", "swipe 200 560 400 400", "wait 10"));
        Assert.Contains("HighScoreText: High score: 0", output);
        Assert.Contains("button NextButton (not interactable): Next", output);
        // No Star nor Highscore sound after the egg's fall.
        Assert.EndsWith("EggFalling\n", output);
        // A restart without the blocking web earns 100, three stars and a new high score.
        output = Play.Last(Play.Do("click RestartButton", "wait 12"));
        Assert.Contains("ScoreText: Score: 100", output);
        Assert.Contains("HighScoreText: New high score! 100", output);
        Assert.Contains("button NextButton: Next", output);
        Assert.Contains("Star, Star, Star, Highscore", output);
        Assert.Contains("[Levels]", Play.Last(Play.Do("click LevelsButton")));
    }

    [Fact]
    public void PauseHoldsTheLevelUntilResumedAndRestartsOrQuitsIt()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // Twelve seconds is enough to end the level, yet the pause screen is still shown.
        Assert.Contains("[Pause]", Play.Last(Play.Do("click PauseButton", "wait 12")));
        Assert.Contains("CounterText: 0/1", Play.Do("click ResumeButton"));
        Assert.Contains("[Pause]", Play.Last(Play.Do("wait 2", "key Escape")));
        Assert.Contains("CounterText: 0/1", Play.Do("click RestartButton"));
        // The pause is over: Escape opens it again.
        Assert.Contains("[Pause]", Play.Last(Play.Do("key Escape")));
        Assert.Contains("[Levels]", Play.Last(Play.Do("click QuitButton")));
        // 1-1 is opened again; resumed, it runs to GameOver within 12 s.
        Assert.Contains("[Pause]", Play.Last(Play.Do("click 0", "key Escape")));
        Assert.Contains("[GameOver]", Play.Last(Play.Do("click ResumeButton", "wait 12")));
    }

    [Fact]
    public void SoundIsSwitchedInPreferencesAndKept()
    {
        if (Play.Elsewhere()) return;
        var folder = Play.NewFolder();
        // As a run that switched the sound off left it.
        File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), "Sound\t0\n");
        Play.Start(folder);
        var output = Play.Do("click PlayButton", "click ExitButton", "click PreferencesButton");
        Assert.Contains("button SoundButton: Sound: Off", output);
        Assert.DoesNotContain("sounds:", output);
        Assert.Contains("button SoundButton: Sound: On", Play.Do("click SoundButton"));
        Assert.Contains("sounds: Click", Play.Do("click BackButton"));
        Assert.Contains("Sound\t1", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
    }

    [Fact]
    public void TheBannerShowsOnlyOnTheStagesLevelsPauseAndPreferences()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Assert.Contains(Shown, Play.Do("click PreferencesButton"));
        Assert.Contains(Hidden, Play.Do("click BackButton"));
        // The first Play opens the tutorial, which has no banner.
        Assert.DoesNotContain(Shown, Play.Do("click PlayButton"));
        Assert.Contains(Shown, Play.Do("click ExitButton", "click PlayButton"));
        Assert.Contains(Hidden, Play.Do("click 0", "click 0"));
        Assert.Contains(Shown, Play.Do("click PauseButton"));
        Assert.Contains(Hidden, Play.Do("click ResumeButton"));
    }

    [Fact]
    public void EveryFifthLevelLoadShowsAnInterstitial()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        var output = Play.Level(0, 0);
        // Level(0, 0) is the first load and these restarts the second to fourth; the next restart,
        // the fifth load, shows the interstitial.
        for (int i = 0; i < 3; i++) output += Play.Do("key Escape", "click RestartButton");
        Assert.DoesNotContain("interstitial", output);
        Assert.Contains("ad: interstitial interstitial-ad-unit-placeholder shown", Play.Do("key Escape", "click RestartButton"));
        output = "";
        for (int i = 0; i < 5; i++) output += Play.Do("key Escape", "click RestartButton");
        // One more on the tenth load: a shown interstitial is replaced by a new one.
        Assert.Equal(2, output.Split("ad: interstitial").Length);
    }

    [Fact]
    public void AFailingAdNeverStopsTheGame()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        foreach (var name in new[] { "bannerView", "interstitial" })
        {
            // Both private ad fields are cleared; with four restarts the fifth load still comes,
            // and the level reaches GameOver.
            typeof(AdsController).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(AdsController.Instance, null);
        }
        Play.Level(0, 0);
        for (int i = 0; i < 4; i++) Play.Do("key Escape", "click RestartButton");
        Assert.Contains("[GameOver]", Play.Last(Play.Do("wait 12")));
    }
}
