/*
 * Plays levels through the text command host and checks scores, stars, unlocking and the saved
 * Levels.dat. Tests start play, optionally on a data folder, load a level, send waits, swipes and
 * clicks through Play.Do, and search the returned screen text. Saved progress is read back as XML
 * with XDocument. OldSave writes a save holding a single stage, so tests can check how it merges
 * with the current levels, or how it is replaced once cut off.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AssemblyCSharp;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    // Level 1-1 with a web spun across the egg's way: the egg bounces off and misses the target.
    static readonly string[] Miss = { "wait 3.5", "swipe 200 560 400 400", "wait 10" };

    /// <summary>
    /// A data folder with a Levels.dat as LevelManager.SaveLevels writes it, from a version whose
    /// only stage had levels 1-1 (three stars, high score 500) and 1-2 (unlocked).
    /// </summary>
    public static string OldSave()
    {
        var folder = Play.NewFolder();
        // Only stage 1 with two levels is present. LastLevelIndex 1 points at 1-2, which is what
        // the main menu later offers as Resume 1-2.
        File.WriteAllText(Path.Combine(folder, "Levels.dat"),
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<WorldsPersistency LastWorldIndex=\"0\" LastLevelIndex=\"1\"><Worlds>" +
            "<LevelsPersistency><Name>Stage 1</Name><Enabled>true</Enabled><Levels>" +
            "<LevelMetadata><Name>1-1</Name><Enabled>true</Enabled><HighScore>500</HighScore><Stars>3</Stars><CurrentStars>3</CurrentStars></LevelMetadata>" +
            "<LevelMetadata><Name>1-2</Name><Enabled>true</Enabled><HighScore>0</HighScore><Stars>0</Stars><CurrentStars>0</CurrentStars></LevelMetadata>" +
            "</Levels></LevelsPersistency></Worlds></WorldsPersistency>");
        return folder;
    }

    /// <summary>
    /// Waits a tenth of a second at a time, up to a minute, until the screen shows the text.
    /// </summary>
    static string Until(string text)
    {
        var output = "";
        // The output is overwritten on each step. The result is therefore the output of the one
        // 0.1 s step in which the text appeared, or of the last step tried after 600.
        for (int i = 0; i < 600 && !output.Contains(text); i++) output = Play.Do("wait 0.1");
        return output;
    }

    [Fact]
    public void LevelOneOneEndsWithItsStarsAndOpensTheResults()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        var output = Play.Do("wait 12");
        Assert.Contains("[GameOver]", Play.Last(output));
        Assert.Contains("StarsText: Stars: 3/3", output);
    }

    [Fact]
    public void HudCountsTheSavedEggsAndSkipEndsTheCount()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // The Skip button appears once the level is over, and the HUD then reads one of one eggs
        // saved.
        var output = Until("button SkipButton");
        Assert.Contains("GetReadyText: Level Cleared /  / Eggs Saved: 1/1", output);
        Assert.True(GameControl.Instance.CurrentLevelMetadata.Over);
        Assert.Contains("[GameOver]", Play.Do("click SkipButton"));
    }

    [Fact]
    public void StarsFollowTheLevelsThresholds()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        // Level 1-10 gives one, two and three stars from 8, 11 and 14 caught eggs.
        var level = LevelManager.Worlds[0].Levels[9];
        // Select is lazy, so each assignment runs right before its own CalculateStars call as
        // Assert.Equal enumerates in order. The counts straddle each threshold: 7 and 8, 10 and
        // 11, 13 and 14.
        var stars = new[] { 0, 7, 8, 10, 11, 13, 14, 15 }.Select(caught =>
        {
            level.LevelMetadata.CaughtEggs = caught;
            return level.CalculateStars();
        });
        Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 3, 3 }, stars);
    }

    [Fact]
    public void AWinUnlocksTheNextLevelAndIsSaved()
    {
        if (Play.Elsewhere()) return;
        var folder = Play.NewFolder();
        Play.Start(folder);
        Play.Level(0, 0);
        var output = Play.Do("wait 12", "click LevelsButton");
        Assert.Contains("button 0: 1-1 | 3/3", output);
        Assert.Contains("button 1: 1-2 | 0/3", output);
        // The resume label is read from the main menu display object itself, not from the screen
        // text.
        var resume = UIManager.Instance.displays[UIManager.DisplayType.MainMenu].transform.Find("ResumeButton/Text");
        Assert.Equal("Resume 1-2", resume.GetComponent<Text>().text);
        var saved = XDocument.Load(Path.Combine(folder, "Levels.dat")).Descendants("LevelMetadata").ToDictionary(l => l.Element("Name").Value);
        Assert.Equal("100", saved["1-1"].Element("HighScore").Value);
        Assert.Equal("3", saved["1-1"].Element("Stars").Value);
        Assert.Equal("true", saved["1-2"].Element("Enabled").Value);
    }

    [Fact]
    public void TheLastLevelOfAStageUnlocksTheNextStage()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        // Index 14 is the fifteenth and last level of stage 1; the stage's level list shows 1-15
        // as button 14.
        GameControl.Instance.LoadLevel(0, 14);
        var metadata = GameControl.Instance.CurrentLevelMetadata;
        // Marking every egg as caught before skipping makes the level a win without playing it.
        metadata.CaughtEggs = metadata.TotalEggs;
        var output = Play.Do("click SkipButton");
        Assert.Contains("button NextButton: Next", output);
        Assert.True(LevelManager.Worlds[1].WorldMetadata.Enabled);
        Assert.Contains("TipText: Tip: " + LevelManager.Worlds[1].Levels[0].LevelMetadata.Tip, Play.Do("click NextButton"));
    }

    [Fact]
    public void AnOldSaveIsMergedWithTheNewLevels()
    {
        if (Play.Elsewhere()) return;
        Assert.Contains("button ResumeButton: Resume 1-2", Play.Start(OldSave()));
        var output = Play.Do("click PlayButton", "click ExitButton", "click PlayButton");
        // 45 is 15 levels times three stars. Stage 1 keeps the old save's three stars, while stage
        // 3, which the old save lacks, is locked.
        Assert.Contains("button 0: Stage 1 | 3/45", output);
        Assert.Contains("button 2 (not interactable): Stage 3 | 0/45", output);
        output = Play.Do("click 0");
        Assert.Contains("button 0: 1-1 | 3/3", output);
        Assert.Contains("button 1: 1-2 | 0/3", output);
        Assert.Contains("button 14 (not interactable): 1-15 | 0/3", output);
    }

    [Fact]
    public void ACutOffSaveLeavesTheBuiltInLevelsAndIsSavedOver()
    {
        if (Play.Elsewhere()) return;
        var folder = OldSave();
        var file = Path.Combine(folder, "Levels.dat");
        // The first 200 characters end before the root element closes, so the file is no longer
        // well-formed XML. The game then resumes at 1-1 with the built-in levels, and the next
        // save writes a file that loads again.
        File.WriteAllText(file, File.ReadAllText(file).Substring(0, 200));
        Assert.Contains("button ResumeButton: Resume 1-1", Play.Start(folder));
        Play.Level(0, 0);
        Play.Do("wait 12");
        Assert.Equal("100", XDocument.Load(file).Descendants("HighScore").First().Value);
    }

    [Fact]
    public void AWorsePlayKeepsTheBestStarsAndHighScore()
    {
        if (Play.Elsewhere()) return;
        Play.Start(OldSave());
        Play.Level(0, 0);
        // The Miss steps earn 0 stars, yet the shown high score and the level list keep the old
        // save's 500 and 3/3.
        var output = Play.Do(Miss);
        Assert.Contains("StarsText: Stars: 0/3", output);
        Assert.Contains("HighScoreText: High score: 500", output);
        Assert.Contains("button 0: 1-1 | 3/3", Play.Do("click LevelsButton"));
    }

    [Fact]
    public void RestartAndNextFromTheResultsStartAPlayThatEndsOnce()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        Play.Do("wait 12");
        // Restart sets the HUD counter back to 0 of the level's one egg.
        Assert.Contains("CounterText: 0/1", Play.Do("click RestartButton"));
        var output = Play.Do("wait 12");
        Assert.Contains("[GameOver]", Play.Last(output));
        // The sound list must hold a single run of EmitEgg, EggInTarget and three Star sounds,
        // which shows the restarted play ended once.
        Assert.Contains("sounds: EmitEgg, EggInTarget, Star, Star, Star\n", output);
        // Next moves on to 1-2, whose counter shows five eggs.
        Assert.Contains("CounterText: 0/5", Play.Do("click NextButton"));
    }
}
