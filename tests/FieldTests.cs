/*
 * Checks that a level's play field is built and runs as its data says: tips, egg and target
 * colours, moss, wind, moving targets, the egg timer, and eggs that are caught, missed or broken,
 * plus the timer's grouped events. Each test first calls Play.Elsewhere, which reruns the test
 * body in a fresh load context so that the game's statics start anew. The test then drives the
 * game with Play's text commands and checks the printed screens and the pieces under the active
 * level. The comments name levels one-based, while Level and Open take zero-based stage and level
 * indices, so Open(0, 8) is 1-9.
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

/// <summary>
/// Building a level's play field (issue 7): the builder chain, eggs on a timer, targets, moss and wind.
/// </summary>
public class FieldTests
{
    [Fact]
    public void ALevelOfEachStageLoadsWithItsTip()
    {
        // In the default context this runs the whole test once more in its own context and returns
        // true, so the rest is skipped here; inside that context it returns false and the test
        // goes on.
        if (Play.Elsewhere()) return;
        Play.Start();
        // Play.Level clicks through the main menu, leaves the tutorial by its exit button and
        // picks stage and level, returning every screen printed on the way.
        Assert.Contains("TipText: Tip: Swipe screen to spawn a web", Play.Level(0, 0));
        Play.Open(1, 0);
        // The tip is read from the screen printed after a short wait, once the opened level has
        // shown.
        Assert.Contains("TipText: Tip: Use the super-power to slow the fall of eggs before they hit branches.", Play.Do("wait 0.1"));
        Play.Open(2, 8);
        var output = Play.Do("wait 0.1");
        Assert.Contains("TipText: Tip: Use Super Power to slow the fall of eggs.", output);
        Assert.Contains("CounterText: 0/", output);
    }

    [Fact]
    public void LevelsBuildTheirEggsAndTargetsInTheirColours()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // The colour is kept on the Emitter child, not on the EggEmitter piece itself.
        Assert.Equal(new[] { Color.white }, Play.Pieces("EggEmitter").Select(e => e.FindChild("Emitter").GetComponent<EggsEmitterBehavior>().color));
        Assert.Equal(new[] { Color.white }, Play.Pieces("Target").Select(t => t.GetComponent<TargetBehavior>().color));
        Assert.Equal(1, GameControl.Instance.CurrentLevelMetadata.TotalEggs);

        Play.Open(0, 4);
        // Assert.Equal on sequences checks order too, so 1-5 must build its blue pieces before its
        // yellow ones.
        Assert.Equal(new[] { Color.blue, Color.yellow }, Play.Pieces("EggEmitter").Select(e => e.FindChild("Emitter").GetComponent<EggsEmitterBehavior>().color));
        Assert.Equal(new[] { Color.blue, Color.yellow }, Play.Pieces("Target").Select(t => t.GetComponent<TargetBehavior>().color));
        Assert.Contains("CounterText: 0/10", Play.Do("wait 0.1"));
    }

    [Fact]
    public void MossWindAndMovingTargetsAreBuilt()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        Play.Open(0, 6);
        var moss = Play.Pieces("Moss");
        Assert.Equal(2, moss.Length);
        Assert.All(moss, m => Assert.Equal("Obstacle", m.tag));
        // In 1-7 the moss stands still: its AutoMovement is built disabled.
        Assert.All(moss, m => Assert.False(m.GetComponent<AutoMovement>().enabled));

        // 1-9: a wind of magnitude 4 that starts after 3 seconds, then turns off and on every 3.
        Play.Open(0, 8);
        var wind = Play.Pieces("Wind").Single().GetComponent<AreaEffector2D>();
        Assert.Equal(4f, wind.forceMagnitude);
        Assert.False(wind.enabled);
        // At 3.1 s the wind has come on; at 6.1 s, after 3 s more, it is off again.
        Play.Do("wait 3.1");
        Assert.True(wind.enabled);
        Play.Do("wait 3");
        Assert.False(wind.enabled);

        // 1-8: the target moves along its points.
        Play.Open(0, 7);
        var target = Play.Pieces("Target").Single();
        var start = target.position;
        Play.Do("wait 1");
        Assert.NotEqual(start, target.position);

        // 2-9: moss with rotation points alone swings from 90 to -90 degrees over 5 s and back.
        Play.Open(1, 8);
        var branch = Play.Pieces("Moss").Single();
        Assert.True(branch.GetComponent<AutoMovement>().enabled);
        Play.Do("wait 5");
        // eulerAngles gives z between 0 and 360, so -90 degrees reads as 270; the last argument
        // allows 1 degree of error.
        Assert.Equal(270f, branch.localRotation.eulerAngles.z, 1f);
        Play.Do("wait 5");
        Assert.Equal(90f, branch.localRotation.eulerAngles.z, 1f);
    }

    [Fact]
    public void EggsFallOnTheirTimerAfterGetReady()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // 1-5: blue eggs 6 s apart from 0, yellow ones from 3, all after the 3 s of Get Ready.
        Play.Open(0, 4);
        // At 2.9 s no egg has come; at 3.1 s the first blue one has. At 5.9 s the yellow one, due
        // at 3 + 3 = 6 s, has not come yet; by 6.1 s it is the last egg.
        Assert.DoesNotContain("EmitEgg", Play.Do("wait 2.9"));
        Assert.Contains("sounds: EmitEgg", Play.Do("wait 0.2"));
        Assert.Equal(new[] { Color.blue }, Play.Pieces("Egg").Select(e => e.GetComponent<SpriteRenderer>().color));
        Assert.DoesNotContain("EmitEgg", Play.Do("wait 2.8"));
        Play.Do("wait 0.2");
        Assert.Equal(Color.yellow, Play.Pieces("Egg").Last().GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void AnEggInItsTargetIsCaughtAndTheHudFollows()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // 6.3 s takes in the 3 s of Get Ready and the egg's fall into its target, worth 100
        // points.
        var output = Play.Do("wait 6.3");
        Assert.Contains("sounds: EmitEgg, EggInTarget", output);
        Assert.Contains("ScoreText: 100", output);
        Assert.Contains("CounterText: 1/1", output);
        Assert.Equal(1, GameControl.Instance.CurrentLevelMetadata.CaughtEggs);
    }

    [Fact]
    public void AnEggAtTheFloorOrInABlackTargetIsMissed()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // 1-5: the first blue egg falls between the targets to the floor.
        Play.Open(0, 4);
        var output = Play.Do("wait 7");
        Assert.Contains("EggFalling", output);
        // Play.Last keeps only the final screen, so score and counter are read after the miss, not
        // from an earlier screen.
        Assert.Contains("ScoreText: 0", Play.Last(output));
        Assert.Contains("CounterText: 1/10", Play.Last(output));

        // 1-3: an egg put over the black target is lost in it.
        Play.Open(0, 2);
        Play.Do("wait 3.1");
        // The first egg is moved by hand onto the black target; it counts as missed yet makes no
        // EggFalling sound.
        Play.Pieces("Egg").First().position = new Vector3(10, -18);
        output = Play.Do("wait 1");
        Assert.DoesNotContain("EggFalling", output);
        Assert.Contains("CounterText: 1/10", output);
        Assert.Equal(1, GameControl.Instance.CurrentLevelMetadata.MissedEggs);
    }

    [Fact]
    public void AnEggHittingMossTooFastBreaks()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // 2-9: a branch across the middle, under the eggs.
        Play.Open(1, 8);
        var output = Play.Do("wait 6");
        Assert.Contains("EggCracked", output);
        Assert.Contains("CounterText: 1/20", output);
        Assert.Empty(Play.Pieces("Egg"));
    }

    [Fact]
    public void TheTimerDelaysAndRemovesEventsByGroupAndName()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        var timer = TimerBehavior.Instance;
        var fired = "";
        timer.AddEvent("a", "Egg", 1, () => fired += "a");
        timer.AddEvent("b", "Other", 1, () => fired += "b");
        timer.AddEvent("c", "Other", 1, () => fired += "c");
        timer.AddEvent("r", "Repeat", 1, () => fired += "r", true);
        // Only the group "Egg" is postponed; "c" is removed by its name.
        timer.DelayEvents("Egg", 0.5f);
        timer.RemoveEvents("c");
        Play.Do("wait 1.25");
        Assert.Equal("br", fired);
        Play.Do("wait 1");
        Assert.Equal("brar", fired);
        // A name added again replaces its event, and DelayAllEvents postpones every group.
        timer.RemoveEvents("r");
        timer.AddEvent("x", "Other", 1, () => fired += "1");
        timer.AddEvent("x", "Other", 1, () => fired += "2");
        timer.DelayAllEvents(1);
        Play.Do("wait 1.5");
        Assert.Equal("brar", fired);
        Play.Do("wait 1");
        Assert.Equal("brar2", fired);
    }
}
