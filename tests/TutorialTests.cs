using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    // Each step's text, read after a wait long enough for the steps without text before it (the
    // egg falling, hitting the web), then the input its text asks for.
    static readonly (string wait, string text, string input)[] Steps =
    {
        ("wait 3", "Catch the egg with the spiderweb", "tap 300 480"),
        ("wait 5", "Swipe screen to spin web", "swipe 150 400 450 400"),
        ("wait 5", "tap anywhere to remove the web", "tap 300 480"),
        ("wait 7", "Eggs should be caught", "wait 0"),
        ("wait 4", "Tap and hold to activate Super Power", "hold 300 480 2"),
        ("wait 3", "Tap on Powerups to activate them.", "tap 300 560"),
        ("wait 8", "Catch the egg", "swipe 50 400 350 300"),
        ("wait 6", "tap anywhere to finish the tutorial", "tap 300 480"),
    };

    static void PlaySteps(int count, int from = 0)
    {
        foreach (var (wait, text, input) in Steps.Skip(from).Take(count))
        {
            Assert.Contains("TutorialText: " + text, Play.Last(Play.Do(wait)));
            Play.Do(input);
        }
    }

    [Fact]
    public void TutorialPlaysFromItsFirstStepToItsLast()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Do("click PlayButton");
        PlaySteps(6);
        // The tapped power-up hides, and its particles play on its still active object.
        var bonus = TutorialBehavior.Instance.transform.Find("TutorialBonus");
        Assert.True(bonus.gameObject.activeInHierarchy && bonus.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(bonus.GetComponent<SpriteRenderer>().enabled);
        PlaySteps(Steps.Length - 6, 6);
        Assert.Contains("[MainMenu]", Play.Last(Play.Do("wait 1")));
        Assert.Equal(1, PlayerPrefs.GetInt("PassedTutorial"));
    }

    [Fact]
    public void ExitButtonPassesTheTutorialWhichThenStartsAfresh()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Do("click PlayButton");
        // Left while the egg falls onto the web, while time stands still for its removal, between
        // the two eggs of the colours, before the power-up is tapped and after.
        foreach (var (count, wait) in new[] { (2, "wait 0"), (2, "wait 5"), (3, "wait 6"), (5, "wait 3"), (6, "wait 0") })
        {
            PlaySteps(count);
            Play.Do(wait);
            Assert.Contains("[MainMenu]", Play.Last(Play.Do("click ExitButton")));
            Assert.Equal(1, PlayerPrefs.GetInt("PassedTutorial"));
            Play.Do("click TutorialButton");
        }
        PlaySteps(Steps.Length);
        Assert.Contains("[Worlds]", Play.Last(Play.Do("click PlayButton")));
    }
}
