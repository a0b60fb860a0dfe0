/*
 * Plays inside a level: webs spun by swipes, the spider following the pointer, the super power
 * that turns gravity up while the screen is held and drains a bar, and the power-ups a level
 * offers. Each test first reruns itself through Play.Elsewhere, then starts with a new data folder
 * and enters 1-1 from the main menu before opening the level it needs. The waits bracket each
 * timed event, such as 4.9 s before and 5.1 s after a five-second show, so each assertion lands on
 * a known side of it.
 */
using System;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

/// <summary>
/// Playing a level (issue 5): spinning webs, the spider, the super power and the power-ups.
/// </summary>
public class PlayingTests
{
    /// <summary>
    /// Destroyed pieces stay in Touch2's list for a while; Unity's overloaded == makes a destroyed
    /// object equal null, so only pieces still standing are counted.
    /// </summary>
    static int Alive()
    {
        return Touch2.Instance.platforms.Count(p => p != null);
    }

    /// <summary>
    /// Opens a level with power-ups that offers only the given type, and waits until it shows.
    /// </summary>
    static BonusBehavior Offer(int stage, int level, BonusType type)
    {
        Play.Open(stage, level);
        // The new level gets a tenth of a second to start before its choice of power-ups is
        // narrowed to the one type.
        Play.Do("wait 0.1");
        BonusBehavior.Instance.SetEnabled(new[] { type });
        // Power-ups first show five seconds into a level, so by now the offered one is visible and
        // can be tapped.
        Play.Do("wait 5");
        return BonusBehavior.Instance;
    }

    /// <summary>
    /// A tap on the shown power-up, at its place on the 600 x 960 screen.
    /// </summary>
    static string Tap(Transform t)
    {
        // World units map to pixels at 16 per unit, with the origin at the screen centre (300,
        // 480); a power-up at (-5, 10) is tapped at 220 640. Invariant formatting writes
        // fractional coordinates with a dot in any culture.
        return Play.Do(FormattableString.Invariant($"tap {t.position.x * 16 + 300} {t.position.y * 16 + 480}"));
    }

    [Fact]
    public void ASwipeSpinsAWebThatHoldsTheEggAndRaisesWebHit()
    {
        // In the outer run Elsewhere runs this method again in a fresh context and returns true,
        // so the body below runs only there, with every static as a new start leaves it.
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        var hits = 0;
        // WebHit is a static event; the fresh context leaves no handler from another test on it.
        LevelManager.WebHit += (sender, e) => hits++;
        Play.Do("wait 3", "swipe 150 620 450 580");
        Assert.NotEmpty(Touch2.Instance.platforms);
        Assert.All(Touch2.Instance.platforms, p =>
        {
            Assert.Equal(Color.white, p.GetComponent<SpriteRenderer>().color);
            Assert.Equal("Web", p.GetComponent<Collider2D>().sharedMaterial.name);
        });
        Assert.Contains("EggHittingWeb", Play.Do("wait 2.5"));
        Assert.True(hits > 0);
        // The swipe ran from screen y 620 to 580, world y 8.75 to 6.25 by the mapping in Tap, so
        // an egg resting on the web sits between 6 and 10.
        Assert.InRange(Play.Pieces("Egg").Single().position.y, 6f, 10f);
    }

    [Fact]
    public void TheSpiderFollowsTheStrokeAndGoesHome()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        var spider = SpiderBehavior.Instance.transform;
        Host.SetMouse(new Vector2(150, 480), true);
        Host.Frame();
        Host.SetMouse(new Vector2(450, 480), true);
        Host.Frame();
        // (450 - 300) / 16 = 9.375 and (480 - 480) / 16 = 0: the spider stands at the pointer in
        // the frame the pointer moved.
        Assert.Equal(new Vector3(9.375f, 0), spider.position);
        Host.SetMouse(new Vector2(450, 480), false);
        Host.Frame();
        // One frame after release the spider is already back at (0, 28).
        Assert.Equal(new Vector3(0, 28), spider.position);
    }

    [Fact]
    public void TheWebIsKeptWithinMaxWebLength()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // A stroke across the whole screen, 37.5 units wide, in steps of 0.75.
        Play.Do("swipe 0 480 600 480 1");
        var web = Touch2.Instance.platforms;
        // Each piece counts for half its x scale in the web's length.
        var length = web.Sum(p => p.localScale.x * 0.5f);
        // The point where the length is reached is kept, so the web may pass it by one step at most.
        Assert.InRange(length, Touch2.Instance.maxWebLength, Touch2.Instance.maxWebLength + 0.8f);
        // By Tap's mapping the screen spans world x -18.75 to 18.75, so the web stops short of the
        // stroke's right end.
        Assert.InRange(web.Last().position.x, 17f, 18.75f);
    }

    [Fact]
    public void ATapClearsTheWebLeavingResidue()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        Play.Do("swipe 150 620 450 580");
        // The list is copied first, because the tap empties it and the old pieces must still be
        // checked.
        var web = Touch2.Instance.platforms.ToArray();
        Play.Do("tap 300 100");
        Assert.Empty(Touch2.Instance.platforms);
        Assert.All(web, p => Assert.True(p == null));
        Assert.Equal(web.Length, Play.Pieces("Residue").Length);
    }

    [Fact]
    public void TheWebGoesPieceByPieceThreeSecondsAfterTheStrokeUnlessANewOneBegins()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // 1-15 has eggs enough to last.
        Play.Open(0, 14);
        Play.Do("swipe 150 620 450 580");
        var count = Alive();
        // At 2.9 s after the stroke no piece has gone; by 3.2 s some have but not all, so removal
        // is gradual.
        Play.Do("wait 2.9");
        Assert.Equal(count, Alive());
        Play.Do("wait 0.3");
        Assert.InRange(Alive(), 1, count - 1);
        Play.Do("wait 2");
        Assert.Equal(0, Alive());

        // A press that begins before the removal keeps the web until three seconds after it ends.
        Play.Do("swipe 150 620 450 580");
        count = Alive();
        // The hold lasts from 2.5 s to 3.5 s after the stroke, over the three-second mark; 2.9 s
        // after it ends the web is still whole.
        Play.Do("wait 2.5", "hold 300 100 1", "wait 2.9");
        Assert.Equal(count, Alive());
        Play.Do("wait 2");
        Assert.Equal(0, Alive());
    }

    [Fact]
    public void HoldingStillTurnsGravityUpAndDrainsTheBar()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        var bar = HudBehavior.Instance.foregroundImage;
        Host.SetMouse(new Vector2(300, 480), true);
        Play.Do("wait 0.4");
        Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
        // Gravity turns up between 0.4 s and 0.6 s into the hold.
        Play.Do("wait 0.2");
        Assert.Equal(new Vector2(0, 9.81f), Physics2D.gravity);
        Assert.Equal(Color.red, SpiderBehavior.Instance.GetComponent<SpriteRenderer>().color);
        Play.Do("wait 1.5");
        // After 2.1 s held the bar is about half full.
        Assert.InRange(bar.fillAmount, 0.4f, 0.6f);
        Host.SetMouse(new Vector2(300, 480), false);
        Host.Frame();
        Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
        Assert.Equal(Color.white, SpiderBehavior.Instance.GetComponent<SpriteRenderer>().color);
        // Released, the bar is full again within 1.6 s.
        Play.Do("wait 1.6");
        Assert.Equal(1f, bar.fillAmount);
    }

    [Fact]
    public void GravityComesBackOnReleaseAndWhenTheBarIsEmpty()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        Play.Do("hold 300 480 1");
        Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
        Assert.False(Touch2.Instance.SuperPowerActivated);

        // Held on: the bar empties about 3.5 s after the press, and the press can't turn it on again.
        Play.Do("wait 3");
        // The three-second wait refills the bar after the first hold, so this press starts from a
        // full bar.
        Host.SetMouse(new Vector2(300, 480), true);
        Play.Do("wait 3.4");
        Assert.Equal(new Vector2(0, 9.81f), Physics2D.gravity);
        Play.Do("wait 0.2");
        Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
        Play.Do("wait 1");
        Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
        Assert.False(Touch2.Instance.SuperPowerActivated);
    }

    [Fact]
    public void APowerUpOfTheLevelShowsEveryFiveSecondsAtARandomPlace()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // 1-3 offers MoonGravity and SuperGravity.
        Play.Open(0, 2);
        Play.Do("wait 4.9");
        var bonus = Play.Pieces("Bonus").Single();
        Assert.False(bonus.GetComponent<SpriteRenderer>().enabled);
        Play.Do("wait 0.2");
        Assert.True(bonus.GetComponent<SpriteRenderer>().enabled);
        Assert.Contains(BonusBehavior.Instance.Type, new[] { BonusType.MoonGravity, BonusType.SuperGravity });
        var first = bonus.position;
        // Hidden at 10.1 s and shown again at 15.1 s, at a new random place.
        Play.Do("wait 5");
        Assert.False(bonus.GetComponent<SpriteRenderer>().enabled);
        Play.Do("wait 5");
        Assert.True(bonus.GetComponent<SpriteRenderer>().enabled);
        Assert.NotEqual(first, bonus.position);
    }

    [Fact]
    public void BouncyAndStickyChangeEveryWebUntilTheyEnd()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        foreach (var (type, material, colour) in new[] { (BonusType.Bouncy, "BouncyWeb", new Color(1f, 0.28f, 0f)), (BonusType.Sticky, "StickyWeb", new Color(0.253f, 0.843f, 0f)) })
        {
            // 3-5 offers Sticky and Bouncy.
            var bonus = Offer(2, 4, type);
            Play.Do("swipe 0 900 600 880");
            var web = Touch2.Instance.platforms.ToArray();
            // The tap's output carries the Bonus sound, and the web spun before the tap changes
            // too.
            Assert.Contains("sounds: Bonus", Tap(bonus.transform));
            Assert.All(web, p => Assert.Equal(material, p.GetComponent<Collider2D>().sharedMaterial.name));
            Assert.All(web, p => Assert.Equal(colour, p.GetComponent<SpriteRenderer>().color));
            // A web spun while it lasts takes it too.
            Play.Do("swipe 0 100 600 120");
            Assert.All(Touch2.Instance.platforms, p => Assert.Equal(material, p.GetComponent<Collider2D>().sharedMaterial.name));
            Play.Do("wait 10", "swipe 0 100 600 120");
            Assert.All(Touch2.Instance.platforms, p =>
            {
                Assert.Equal("Web", p.GetComponent<Collider2D>().sharedMaterial.name);
                Assert.Equal(Color.white, p.GetComponent<SpriteRenderer>().color);
            });
        }
    }

    [Fact]
    public void GravityPowerUpsChangeGravityUntilTheyEnd()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // 1-8 offers MoonGravity, SuperGravity and Freeze; 3-7 ReverseGravity. They end early
        // when no egg is left in play, so only their end is waited for.
        foreach (var (stage, level, type, gravity) in new[] {
            (0, 7, BonusType.MoonGravity, new Vector2(0, -1.622f)),
            (0, 7, BonusType.SuperGravity, new Vector2(0, -19.62f)),
            (2, 6, BonusType.ReverseGravity, new Vector2(0, 9.8f)) })
        {
            Tap(Offer(stage, level, type).transform);
            Assert.Equal(gravity, Physics2D.gravity);
            Play.Do("wait 5.1");
            Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
        }

        // Freeze stops the eggs where they are for a second.
        Tap(Offer(0, 7, BonusType.Freeze).transform);
        Assert.Equal(Vector2.zero, Physics2D.gravity);
        var egg = Play.Pieces("Egg").Single();
        var place = egg.position;
        // Freeze lasts a second: the egg holds still until 0.9 s and moves again by 1.1 s.
        Play.Do("wait 0.9");
        Assert.Equal(place, egg.position);
        Play.Do("wait 0.2");
        Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
        Assert.NotEqual(place, egg.position);
    }

    [Fact]
    public void ReduceTrapsShrinksTheBlackTargetsUntilItEnds()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        // 3-15: a white target and a black one, and only ReduceTraps.
        Play.Open(2, 14);
        Play.Do("wait 5.1");
        var targets = Play.Pieces("Target");
        Tap(Play.Pieces("Bonus").Single());
        // Targets in child order: the white one keeps 1.75 and the black one shrinks to 0.5, for
        // ten seconds.
        Assert.Equal(new[] { 1.75f, 0.5f }, targets.Select(t => t.localScale.x));
        Play.Do("wait 9.9");
        Assert.Equal(new[] { 1.75f, 0.5f }, targets.Select(t => t.localScale.x));
        Play.Do("wait 0.2");
        Assert.Equal(new[] { 1.75f, 1.75f }, targets.Select(t => t.localScale.x));
    }
}
