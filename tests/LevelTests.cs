using AssemblyCSharp;
using Xunit;

public class LevelTests
{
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
    public void TwoRunsInOneProcessStartAfresh()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        var output = Play.Level(0, 0);
        Assert.Contains("CounterText: 0/1", output);
        Assert.Equal(0, GameControl.Instance.CurrentLevelMetadata.CaughtEggs);
    }
}
