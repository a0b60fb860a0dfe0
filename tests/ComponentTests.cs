using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Components a scene attaches, each on an object built as a scene would hold it and run by the
/// engine stand-in's loop.
/// </summary>
public class ComponentTests
{
    /// <summary>
    /// Runs count frames of the host loop back to back; a count of zero or less runs none.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    /// <summary>
    /// Creates a named object with the given component types and then sets its position. With no
    /// types it is a bare object, used here as a control point or a child.
    /// </summary>
    static GameObject Obj(string name, Vector3 position, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.position = position;
        return go;
    }

    [Fact]
    public void AutoMovementGoesBackAndForthOrLoopsAlongItsCurve()
    {
        // Whenever Play.Elsewhere() returns true, the test returns before building anything and
        // passes with no assertions; every test in this class does the same.
        if (Play.Elsewhere()) return;
        AutoMovement back = null, loop = null;
        Host.LoadScene(() =>
        {
            back = Obj("Moss", Vector3.zero, typeof(AutoMovement)).GetComponent<AutoMovement>();
            loop = Obj("Wood", Vector3.zero, typeof(AutoMovement)).GetComponent<AutoMovement>();
            // Only the second mover has smoothLoop turned off, so the two can be told apart by
            // what they do once they pass the end of the curve.
            loop.smoothLoop = false;
            foreach (var a in new[] { back, loop })
            {
                a.animationTime = 1;
                a.SetControlPoints(new[] { new Vector3(0, 0), new Vector3(10, 0) });
                a.SetRotationControlPoints(new[] { Vector3.zero, new Vector3(0, 0, 90) });
            }
        });
        // 25 frames of 20 ms make 0.5 s, half of the 1 s animationTime, so the first mover is
        // halfway along both curves: x 5 of 10, and 45 of 90 degrees.
        Frames(25);
        Assert.Equal("(5.00, 0.00, 0.00)", back.transform.localPosition.ToString());
        Assert.Equal(45, back.transform.localRotation.eulerAngles.z, 1);
        Frames(35);
        // 1.2 s: one turned back at the end, the other started again from the beginning.
        Assert.InRange(back.transform.localPosition.x, 9f, 9.5f);
        // Both are checked as ranges because position is not a straight share of elapsed time
        // here: a linear 0.2 s would give x 8 and x 2, and both lie outside these ranges.
        Assert.InRange(loop.transform.localPosition.x, 0.5f, 1f);
    }

    [Fact]
    public void WoodPainterLaysWoodAlongItsCurveWideningTowardTheEnd()
    {
        if (Play.Elsewhere()) return;
        WoodPainter painter = null;
        Host.LoadScene(() =>
        {
            painter = Obj("Walls", Vector3.zero, typeof(WoodPainter)).GetComponent<WoodPainter>();
            // The prefab carries a sprite renderer and a box collider; the test reads the
            // painter's copies back as children of its own transform.
            painter.woodPrefab = Host.Prefab("Wood", typeof(SpriteRenderer), typeof(BoxCollider2D)).transform;
            painter.controlPoints = new List<Transform>
            {
                Obj("A", new Vector3(-10, 0)).transform,
                Obj("B", new Vector3(0, 10)).transform,
                Obj("C", new Vector3(10, 0)).transform,
            };
        });
        Frames(3);
        var woods = Enumerable.Range(0, painter.transform.childCount).Select(painter.transform.GetChild).ToList();
        // Four pieces whose heights grow by 0.3, from 0.5 to 1.4, in child order. Rounding to two
        // places absorbs float error.
        Assert.Equal(new[] { 0.5f, 0.8f, 1.1f, 1.4f }, woods.Select(w => (float)System.Math.Round(w.localScale.y, 2)));
        // The first piece starts at the first point and the last ends at the last.
        Assert.True(Vector3.Distance(new Vector3(-10, 0), woods[0].position - woods[0].rotation * new Vector3(woods[0].localScale.x / 4, 0)) < 0.01f);
        // A piece's end is reached by going a quarter of its x scale from its position along its
        // rotated x axis: backwards for the start, forwards for the end. Each must land within
        // 0.01 of control point A or C.
        Assert.True(Vector3.Distance(new Vector3(10, 0), woods[3].position + woods[3].rotation * new Vector3(woods[3].localScale.x / 4, 0)) < 0.01f);
    }

    [Fact]
    public void CloudDriftsRightAtARandomSpeed()
    {
        if (Play.Elsewhere()) return;
        Rigidbody2D cloud = null;
        Host.LoadScene(() =>
        {
            cloud = Obj("Cloud", Vector3.zero, typeof(Rigidbody2D), typeof(CloudBehavior)).GetComponent<Rigidbody2D>();
            // Being kinematic, the body is moved by its velocity in Physics2D.Step but gets no
            // gravity, which is why velocity.y stays at 0.
            cloud.isKinematic = true;
            cloud.GetComponent<CloudBehavior>().speed = 2;
        });
        Frames(50);
        // The set speed of 2 is only a lower bound; the test allows the random speed anywhere from
        // 2 to 3.
        Assert.InRange(cloud.velocity.x, 2f, 3f);
        Assert.Equal(0, cloud.velocity.y);
        // After 50 frames, one second, the x distance from the origin equals the constant x speed,
        // to two places.
        Assert.Equal(cloud.velocity.x, cloud.transform.position.x, 2);
    }

    [Fact]
    public void FixedAspectRatioLetterboxesTheCameraToTenBySixteen()
    {
        if (Play.Elsewhere()) return;
        Camera tall = null, wide = null;
        // 540×960 is taller than 10:16 (0.5625 against 0.625), so the camera keeps the full width
        // and uses 0.5625 / 0.625 = 0.9 of the height, leaving 0.05 above and below.
        Screen.SetResolution(540, 960, true);
        Host.LoadScene(() => tall = Obj("Main Camera", Vector3.zero, typeof(Camera), typeof(FixedAspectRatio)).GetComponent<Camera>());
        Frames(1);
        // 1200×960 is wider (aspect 1.25), so the camera uses 0.625 / 1.25 = 0.5 of the width,
        // with 0.25 left on each side.
        Screen.SetResolution(1200, 960, true);
        Host.LoadScene(() => wide = Obj("Main Camera", Vector3.zero, typeof(Camera), typeof(FixedAspectRatio)).GetComponent<Camera>());
        Frames(1);
        Assert.Equal("(x:0.00, y:0.05, width:1.00, height:0.90)", tall.rect.ToString());
        Assert.Equal("(x:0.25, y:0.00, width:0.50, height:1.00)", wide.rect.ToString());
    }

    [Fact]
    public void FullScreenStretchesItsTextureOverTheScreen()
    {
        if (Play.Elsewhere()) return;
        GUITexture texture = null;
        Host.LoadScene(() => texture = Obj("Background", Vector3.zero, typeof(GUITexture), typeof(FullScreen)).GetComponent<GUITexture>());
        Frames(1);
        // The inset covers 600 by 960 pixels centred on the origin: x and y are minus half the
        // width and height.
        Assert.Equal("(x:-300.00, y:-480.00, width:600.00, height:960.00)", texture.pixelInset.ToString());
    }

    [Fact]
    public void FPSDisplayShowsTheFrameTimeAndRate()
    {
        if (Play.Elsewhere()) return;
        Host.LoadScene(() => Obj("FPS", Vector3.zero, typeof(FPSDisplay)));
        Frames(100);
        // A 20 ms frame reads as 50 fps. The whole label list must equal this single entry, so no
        // other label may be on the screen.
        Assert.Equal(new[] { "20.0 ms (50 fps)" }, Host.Labels);
    }

    [Fact]
    public void TouchInputLeavesAPaddleOrFlingsTheEggItStartsOn()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        TouchInputBehavior paddle = null;
        Rigidbody2D egg = null;
        Transform web = null;
        Host.LoadScene(() =>
        {
            paddle = Obj("Paddle", Vector3.zero, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TouchInputBehavior)).GetComponent<TouchInputBehavior>();
            paddle.residue = Host.Prefab("Residue", typeof(SpriteRenderer));
            web = Obj("Web", Vector3.zero, typeof(WebBehavior)).transform;
            paddle.web = web;
            egg = Obj("Egg", new Vector3(5, 5), typeof(Rigidbody2D), typeof(CircleCollider2D)).GetComponent<Rigidbody2D>();
            egg.tag = "Egg";
            // Without gravity the egg stays at (5, 5) until it is flung, so its velocity comes
            // only from the fling.
            egg.gravityScale = 0;
        });
        // Here screen maps to world at 16 pixels a unit: (100, 200) is (-12.5, -17.5) and (300,
        // 200) is (0, -17.5), and the paddle's position is their midpoint.
        Drag(new Vector2(100, 200), new Vector2(300, 200));
        // A paddle from (-12.5, -17.5) to (0, -17.5) (25 long), shown and solid once released.
        Assert.Equal("(-6.25, -17.50, 0.00)", paddle.transform.position.ToString());
        Assert.True(paddle.GetComponent<Collider2D>().enabled && paddle.GetComponent<Renderer>().enabled);

        // From the egg at (5, 5) up to (5, 15): the egg is flung up, the web spans it to the
        // release point, and the paddle is retired, leaving its residue.
        Drag(new Vector2(380, 560), new Vector2(380, 720));
        // At 16 pixels a unit, (380, 560) is the egg at (5, 5) and (380, 720) is (5, 15). The
        // fling velocity is release minus egg, (0, 10), and the web sits halfway between them, at
        // (5, 10).
        Assert.Equal("(0.00, 10.00)", egg.velocity.ToString());
        Assert.Equal("(5.00, 10.00, 0.00)", web.position.ToString());
        Assert.False(paddle.GetComponent<Collider2D>().enabled || paddle.GetComponent<Renderer>().enabled);
        // Single throws unless exactly one root object is named Residue, so a second residue would
        // fail the test.
        var residue = Host.Roots.Single(r => r.name == "Residue").transform;
        Assert.Equal("(-6.25, -17.50, 0.00)", residue.position.ToString());
        Assert.Equal(25f / 4, residue.localScale.x, 3);

        // A touch released where it began on the egg lets the egg go, so a drag on empty space
        // after it leaves a paddle and flings nothing.
        egg.velocity = Vector2.zero;
        // Takes the egg's world position back to the screen, so the touch lands on the egg
        // whatever the camera mapping is.
        var onEgg = (Vector2)Camera.main.WorldToScreenPoint(egg.transform.position);
        Touch(TouchPhase.Began, onEgg);
        Touch(TouchPhase.Ended, onEgg);
        Touch(TouchPhase.Began, new Vector2(100, 200));
        Touch(TouchPhase.Moved, new Vector2(300, 200));
        Touch(TouchPhase.Ended, new Vector2(300, 200));
        // A still-zero velocity shows the on-egg touch was let go and not kept as the start of a
        // fling.
        Assert.Equal(Vector2.zero, egg.velocity);
        Assert.True(paddle.GetComponent<Collider2D>().enabled && paddle.GetComponent<Renderer>().enabled);
    }

    /// <summary>
    /// Holds one touch in the given phase for exactly one frame, then clears the touches so the
    /// next frame sees none.
    /// </summary>
    static void Touch(TouchPhase phase, Vector2 at)
    {
        Host.SetTouches(new Touch { position = at, phase = phase });
        Frames(1);
        Host.SetTouches();
    }

    /// <summary>
    /// A mouse drag over three frames: pressed at from, still pressed at to, then released at to.
    /// Press and release never share a frame.
    /// </summary>
    static void Drag(Vector2 from, Vector2 to)
    {
        Host.SetMouse(from, true);
        Frames(1);
        Host.SetMouse(to, true);
        Frames(1);
        Host.SetMouse(to, false);
        Frames(1);
    }

    [Fact]
    public void WrappedEggBreaksOnlyOnAnObstacleHitFasterThanItsBreakSpeed()
    {
        if (Play.Elsewhere()) return;
        Play.Start();
        Play.Level(0, 0);
        Rigidbody2D fast = null, slow = null;
        Host.LoadScene(() =>
        {
            foreach (var x in new[] { -15f, 15f })
            {
                // Each obstacle is a unit box centred at y 0, so its top is at y 0.5.
                Obj("Moss", new Vector3(x, 0), typeof(BoxCollider2D), typeof(MossBehavior)).tag = "Obstacle";
                // The wrapper's circle has the default 0.5 radius and starts 0.1 above the box
                // top. Physics2D pushes an overlapping body back out along the normal, which
                // leaves the centre at y 1, where the shell is expected.
                var wrapper = Obj("EggWrapper", new Vector3(x, 1.1f), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(EggWrapperBehavior));
                Obj("Egg", Vector3.zero).transform.SetParent(wrapper.transform, false);
                wrapper.GetComponent<EggWrapperBehavior>().eggShellEmitterPrefab = Host.Prefab("Shell", typeof(ParticleSystem)).transform;
                if (x < 0) fast = wrapper.GetComponent<Rigidbody2D>(); else slow = wrapper.GetComponent<Rigidbody2D>();
            }
            // Only the faster wrapper is expected to break, so the break speed lies between these
            // two speeds.
            fast.velocity = new Vector2(0, -20);
            slow.velocity = new Vector2(0, -5);
        });
        // Read before the frames run, so the check counts the one broken wrapper as one more miss.
        int missed = GameControl.Instance.CurrentLevelMetadata.MissedEggs;
        Frames(5);
        Assert.True(fast == null);
        Assert.False(slow == null);
        Assert.Equal(missed + 1, GameControl.Instance.CurrentLevelMetadata.MissedEggs);
        Assert.Equal("(-15.00, 1.00, 0.00)", Host.Roots.Single(r => r.name == "Shell").transform.position.ToString());
    }
}
