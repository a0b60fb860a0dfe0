/*
 * Turns mouse or single-touch input into a web of platform segments and a gravity-reversing super
 * power. Update routes each press through OnStartInput, OnMoveInput and OnEndInput. A fast drag
 * adds control points, trims them to maxWebLength, samples a Bezier through them and rebuilds the
 * platform children. A slow hold lasting superPowerDelay flips Physics2D.gravity until release or
 * until the bar empties. A press on a "Bonus" object fires it instead. Each release schedules a
 * "RemoveWebs" timer event for gradual removal, and the next press cancels it.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using UnityEngine.UI;

public class Touch2 : MonoBehaviour {

    /// <summary>
    /// None stops Update entirely. RayCastOnly keeps only the bonus raycast. SuperPowerOnly draws
    /// no web on fast moves. NoSuperPower ignores slow moves. Both allows everything.
    /// </summary>
    public enum InteractionMode {
        None,
        RayCastOnly,
        SuperPowerOnly,
        NoSuperPower,
        Both
    }

    enum TouchState {
        None,
        Mouse,
        SingleTouch,
        MultiTouch
    };

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static Touch2 Instance;

    TouchState state;

    public PhysicsMaterial2D platformMaterial;
    public Transform residuePrefab;
    public Transform platformPrefab;

    public Color platformColor = Color.white;
    /// <summary>
    /// Pixel threshold equal to 1.5% of the smaller screen side. At 1920x1080 it is 16.2 px. On
    /// release, a total path at or below it counts as a tap.
    /// </summary>
    float minDistance = Mathf.Min(0.015f * Screen.width, 0.015f * Screen.height);
    public Interpolate.EaseType easeType = Interpolate.EaseType.EaseInOutQuad;
    /// <summary>
    /// Computed from the pixel width, but CalculateEffectiveControlPoints compares it against
    /// world-space distances. At 1920 px wide it is 48.
    /// </summary>
    public float maxWebLength = 0.025f * Screen.width;

    // the web
    public List<Transform> platforms = new List<Transform>();

    /// <summary>
    /// Pixel path length and summed frame time of the current press. Both are reset in OnStartInput
    /// and both feed speed.
    /// </summary>
    float accumulatedLength = 0;
    float accumulatedTime = 0;

    /// <summary>
    /// Screen positions. After each move q0 holds the latest sample, so p0 and p1 then give the
    /// same point.
    /// </summary>
    Vector2 q0, q1;
    /// <summary>
    /// Set at each press and cleared when the bar empties. A null value makes the delay comparison
    /// in OnMoveInput false, which blocks a restart within that press.
    /// </summary>
    float? touchStartTime = null;

    // for gravity switch
    bool superPowerActivated = false;
    float superPowerDelay = 0.5f;
    /// <summary>
    /// Gravity to restore in ResetGravity, or null when nothing is saved.
    /// </summary>
    Vector2? gravity = null;
    /// <summary>
    /// Time the super power began. ResetGravity uses it to undo the "Egg" event delay.
    /// </summary>
    float? startTime = null;

    /// <summary>
    /// Drains by one per second while the power is active and refills by one per second otherwise,
    /// clamped to the range [0, maxSuperPowerTime].
    /// </summary>
    public float superPowerTimeLeft = 3.0f;
    public float maxSuperPowerTime = 3.0f;

    // center control points
    List<Vector3> controlPoints = new List<Vector3>();

    ParticleSystem floorParticleSystem;

    /// <summary>
    /// Handle to the gradual-removal coroutine, kept so that a new press can stop it.
    /// </summary>
    Coroutine webDestroyer;

    /// <summary>
    /// Set for a press that fired a BonusBehavior. It blocks web drawing and the release handling
    /// for that press.
    /// </summary>
    bool handlingBonus = false;
    /// <summary>
    /// True only while the super power runs. OnBonusEvent acts only when it is set.
    /// </summary>
    bool waitingForBonus = false;

    public InteractionMode mode = Touch2.InteractionMode.Both;

    // utils

    public bool WebDrawn {
        get { return platforms != null && platforms.Any(); }
    }

    public bool SuperPowerActivated {
        get { return superPowerActivated; }
    }

    public int ControlPointsCount {
        get { return controlPoints.Count; }
    }

    public Vector3 p0 {
        get { return CalculateSpacePosition(q0); }
    }

    public Vector3 p1 {
        get { return CalculateSpacePosition(q1); }
    }

    /// <summary>
    /// Squared cumulative pixel length divided by screen area and by elapsed time. At 1920x1080,
    /// 200 px in 0.1 s gives 40000/2073600/0.1 ≈ 0.19, which draws web. 20 px in 0.5 s gives ≈
    /// 0.0004, which leads to the super power. Holding still after a drag lets time grow while
    /// length stays fixed, so speed decays.
    /// </summary>
    public float speed {
        get {
            if (accumulatedTime <= 0) return 0.0f;
            else
            {
                return (accumulatedLength * accumulatedLength) / (Screen.width * Screen.height) / accumulatedTime;
            }
        }
    }

    /// <summary>
    /// Running mean of the platforms' local positions, computed as avg = (avg*count + p)/(count +
    /// 1). For positions 2 then 4 it gives 2, then 3. An empty list gives zero.
    /// </summary>
    public Vector3 Center {
        get {
            Vector3[] localPositions = platforms.Select(x => x.transform.localPosition).ToArray();

            int count = 0;
            Vector3 average = Vector3.zero;
            foreach (var position in localPositions)
            {
                average = (average * count + position) / (count + 1);
                count++;
            }
            return average;
        }
    }

    /// <summary>
    /// Calculates the position in space corresponding to a screen position.
    /// </summary>
    /// <param name="v2">A screen position.</param>
    private Vector3 CalculateSpacePosition(Vector2 v2) {
        var camera = Camera.main;
        // The camera's z is passed as the depth argument, and the result's z is then zeroed so
        // points lie in the 2D plane.
        var result = camera.ScreenToWorldPoint(new Vector3(v2.x, v2.y, camera.transform.position.z));
        result.z = 0;
        return result;
    }

    // Awake is called when the script instance is being loaded.
    void Awake() {
        // Expects a child path Borders/Floor that carries a ParticleSystem.
        floorParticleSystem = transform.FindChild("Borders").FindChild("Floor").GetComponent<ParticleSystem>();
        Instance = this;
    }

    // Update is called once per frame
    void Update() {
        if (GameControl.Instance.Paused || mode == InteractionMode.None) return;

        UpdateSuperPowerBar();

        int numberOfTouches = Input.touchCount;
        // With two or more touches nothing happens, and the touch state is left as it is.
        switch (numberOfTouches) {
            case 0: // no touches - maybe it's a computer
                HandleMouseInput();
                break;

            case 1: // one touch
                HandleSingleTouch();
                break;

            default: // many touches
                break;
        }
    }

    private void UpdateSuperPowerBar()
    {
        if (superPowerActivated)
        {
            superPowerTimeLeft = Mathf.Max(0.0f, superPowerTimeLeft - Time.deltaTime);
            if (superPowerTimeLeft <= 0)
            {
                ResetGravity();
                // An empty bar ends the super power for this press; a new press may start it again.
                touchStartTime = null;
            }
        } else
        {
            superPowerTimeLeft = Mathf.Min(maxSuperPowerTime, superPowerTimeLeft + Time.deltaTime);
        }
        // The HUD receives the remaining fraction, from 0 to 1.
        HudBehavior.Instance.UpdateSuperPowerBar(superPowerTimeLeft / maxSuperPowerTime);
    }

    /// <summary>
    /// Skips destroyed entries and always empties the list. OnMoveInput calls it with the defaults
    /// so the control points survive a rebuild.
    /// </summary>
    public void DestroyPlatforms(bool destroyControlPoints = false, bool withResidue = false) {
        foreach (var platformTransform in platforms) {
            if (platformTransform == null) continue;
            if (withResidue)
            {
                RemovePlatformWithResidue(platformTransform);
            } else
            {
                Destroy(platformTransform.gameObject);
            }
        }
        platforms.Clear();
        if (destroyControlPoints) controlPoints.Clear();
    }

    public void DestroyPlatformsGradually()
    {
        webDestroyer = StartCoroutine(DestroyPlatformsEnumerator());
    }

    /// <summary>
    /// Turns one platform into residue every 0.1 s and clears the list once it finishes.
    /// OnStartInput stops it before the list is rebuilt.
    /// </summary>
    IEnumerator DestroyPlatformsEnumerator()
    {
        foreach (var web in platforms)
        {
            if (web == null) continue;
            RemovePlatformWithResidue(web);
            yield return new WaitForSeconds(0.1f);
        }
        platforms.Clear();
    }

    void OnStartInput(Vector2 v2) {
        handlingBonus = false;

        // Lets trigger colliders, such as bonus objects, be hit by the point query below.
        Physics2D.queriesHitTriggers = true;
        // A zero direction makes this a point test at the pressed world position.
        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(v2), Vector2.zero);
        // A BonusBehavior hit ends the press handling at once and marks it as a bonus press. A
        // TutorialBonusBehavior hit fires and then continues, so that press can still draw web.
        if (hit.collider != null && (hit.transform.tag == "Bonus"))
        {
            var bonus = hit.transform.GetComponent<BonusBehavior>();
            if (bonus != null)
            {
                bonus.FireBonus();
                handlingBonus = true;
                return;
            } else
            {
                var tbonus = hit.transform.GetComponent<TutorialBonusBehavior>();
                if (tbonus != null)
                {
                    tbonus.FireBonus();
                }
            }
        }

        // raycast only mode
        if (mode == InteractionMode.RayCastOnly) return;

        // Stops any gradual removal still running, so the current web stays until this press
        // replaces it.
        if (webDestroyer != null)
        {
            StopCoroutine(webDestroyer);
            webDestroyer = null;
        }

        // Starts a fresh stroke. The press position becomes the first control point.
        touchStartTime = Time.time;
        accumulatedLength = accumulatedTime = 0;
        q0 = v2;
        controlPoints.Clear();
        controlPoints.Add(p0);

        if (TimerBehavior.Instance != null)
        {
            // Cancels the removal that the previous release scheduled.
            TimerBehavior.Instance.RemoveEvents("RemoveWebs");
        }
    }

    void OnMoveInput(Vector2 v2) {
        
        q1 = v2;

        // Accumulated before the early returns, so speed also counts motion during super power or
        // a bonus press.
        accumulatedLength += Vector2.Distance(q0, q1);

        accumulatedTime += Time.deltaTime;

        q0 = q1;

        // if the super power is activated or a bonus is handled do not draw web
        if (superPowerActivated || handlingBonus) return;

        // raycast only mode - do not cast a web
        if (mode == InteractionMode.RayCastOnly) return;

        Debug.Log(mode);
        // Cumulative speed decides between drawing web and building toward the super power.
        if (speed >= 0.01f)
        {
            if (mode != InteractionMode.SuperPowerOnly)
            {

                // draw the web
                SpiderBehavior.Instance.Webbing(p1);

                // add the new control point
                controlPoints.Add(p1);

                // The count reaches exactly 2 only on the first web-drawing move of a press,
                // because trimming always keeps at least two points. That is where the previous
                // web turns into residue.
                if (controlPoints.Count == 2 && platforms.Count > 0) {
                    ClearAllWebsWithResidue();
                }

                // calculate web control points
                var calcPoints = CalculateEffectiveControlPoints();

                // replace control points with effective ones
                controlPoints = calcPoints.ToList();

                var function = Interpolate.Ease(easeType);
                // Samples as many Bezier points as there are control points, so n points produce
                // n-1 segments.
                var interpolates = Interpolate.NewBezier(function, calcPoints, calcPoints.Length).ToArray();

                // Removed without residue because the web is rebuilt immediately in the next step.
                DestroyPlatforms();

                // create new ones
                CreatePlatforms(interpolates);
            }
        } else
        {
            // no super power mode
            if (mode == InteractionMode.NoSuperPower) return;

            // enable gravity switch
            if (!superPowerActivated && (Time.time - touchStartTime) >= superPowerDelay) {
                // Reached only at speed below 0.01 and at least superPowerDelay seconds after the
                // press. It triggers once per activation.
                superPowerActivated = true;
                ReverseGravity();
            }
        }
    }

    void ClearAllWebsWithResidue() {
        foreach (var platformTransform in platforms)
        {
            if (platformTransform == null) continue;
            RemovePlatformWithResidue(platformTransform);
        }
        platforms.Clear();
    }

    /// <summary>
    /// A release ends the super power. Otherwise, a path no longer than minDistance is treated as a
    /// tap and clears the web. Bonus presses skip all of this.
    /// </summary>
    void OnEndInput() {
        // do not break web with raycast only mode
        if (mode == InteractionMode.RayCastOnly || handlingBonus) return;

        if (superPowerActivated)
        {
            ResetGravity();
        }
        else if (accumulatedLength <= minDistance) {

            // clicked - remove all platforms
            ClearAllWebsWithResidue();
        } 

        if (TimerBehavior.Instance != null)
        {
            // The scheduled action starts gradual removal. The next OnStartInput removes this
            // event by the same name.
            TimerBehavior.Instance.AddEvent("RemoveWebs", "RemoveWebs", 3f, new Action(() =>
            {
                DestroyPlatformsGradually();
            }));
        }

        SpiderBehavior.Instance.Appear();
    }

    /// <summary>
    /// Builds one segment per consecutive pair, with start always equal to i-1. Four points give
    /// three platforms, and zero or one point gives none.
    /// </summary>
    public void CreatePlatforms(Vector3[] interpolates) {
        var start = 0;
        for (var i = 1; i < interpolates.Length; i++) {

            // create the platform
            var platform = Instantiate(platformPrefab);
            platform.SetParent(transform, false);
            platform.GetComponent<Collider2D>().sharedMaterial = platformMaterial;
            platform.GetComponent<SpriteRenderer>().color = platformColor;

            // set its position and scale
            Common.SetPositionAndSize(platform, interpolates[start], interpolates[i], 0.5f, 2f);

            // add new platform to list
            platforms.Add(platform);

            start++;
        }
    }

    /// <summary>
    /// Walks backward from the newest point, summing segment lengths until maxWebLength is reached,
    /// then drops older points. With segments of 30 each and a maximum of 48, the walk stops at
    /// index 1, so only the oldest point is removed. If the limit is never reached, or there is one
    /// point, nothing is removed.
    /// </summary>
    Vector3[] CalculateEffectiveControlPoints() {
        float distance = 0.0f;

        int index = controlPoints.Count - 1;
        int start = index;
        int end = controlPoints.Count - 2;

        while (start > 0) {

            var p1 = controlPoints[start];
            var p0 = controlPoints[end];

            distance += Vector3.Distance(p1, p0);

            // store index
            index = end;

            // break if accumulated distance is greater than max web length
            if (distance >= maxWebLength) break;

            // decrement
            start--; end--;
        }

        // remove obsolete points
        controlPoints.RemoveRange(0, index);

        return controlPoints.ToArray();
    }

    void ReverseGravity() {

        waitingForBonus = true;

        if (BonusBehavior.Instance != null)
        {
            // The handler is removed again in ResetGravity.
            BonusBehavior.Instance.Bonus += OnBonusEvent;
        }

        // change gravity direction
        gravity = Physics2D.gravity;
        // Always points straight up with magnitude 9.81, whatever the saved value was.
        Physics2D.gravity = new Vector2(0.0f, 9.81f);

        if (TimerBehavior.Instance != null)
        {
            // Adds 100, and ResetGravity later adds (elapsed − 100). After 2 s of power the net
            // delay is 2. This happens only when startTime was set here.
            TimerBehavior.Instance.DelayEvents("Egg", 100f);
            startTime = Time.time;
        }

        var eggs = GameObject.FindGameObjectsWithTag("Egg");
        var rigidbodies = from e in eggs select e.GetComponent<Rigidbody2D>();
        foreach (var rigidbody in rigidbodies)
        {
            if (rigidbody == null) continue;
            // Halves each egg's vertical velocity and leaves horizontal speed unchanged.
            rigidbody.velocity = new Vector2(rigidbody.velocity.x, rigidbody.velocity.y / 2);
        }

        // get in-game particle system
        var centric = transform.FindChild("CentricParticleSystem").gameObject;
        // p0 is the current pointer position, because OnMoveInput copies q1 into q0.
        centric.transform.position = p0;
        centric.SetActive(true);
        centric.GetComponent<ParticleSystem>().Play();
        floorParticleSystem.Play();

        SpiderBehavior.Instance.ActivateSuperPower(true);

        // play wind sound
        SoundController.Instance.PlaySound(SoundController.SoundType.Wind);
    }

    public void ResetGravity() {

        waitingForBonus = false;
        if (BonusBehavior.Instance != null)
        {
            BonusBehavior.Instance.Bonus -= OnBonusEvent;
        }

        // super power is not active anymore
        superPowerActivated = false;
        floorParticleSystem.Stop();

        // get in-game particle system
        var centric = transform.FindChild("CentricParticleSystem").gameObject;
        centric.GetComponent<ParticleSystem>().Stop();
        centric.SetActive(false);

        // Restores the saved gravity, or (0, -9.81) if OnBonusEvent replaced it.
        if (gravity != null)
        {
            // reset gravity to default value
            Physics2D.gravity = (Vector2)gravity;
            gravity = null;
        }

        if (TimerBehavior.Instance != null)
        {
            if (startTime != null)
            {
                var dif = Time.time - (float)startTime;
                TimerBehavior.Instance.DelayEvents("Egg", dif - 100f);
                startTime = null;
            }
        }

        SpiderBehavior.Instance.ActivateSuperPower(false);

        // stop wind sound
        SoundController.Instance.StopSound();
    }

    private void OnBonusEvent(object sender, BonusEventArgs e)
    {
        // When a bonus reports it has finished during the super power, the value to restore
        // becomes standard downward gravity.
        if (!e.Started && waitingForBonus)
        {
            gravity = new Vector2(0, -9.81f);
        }
    }

    /// <summary>
    /// Leaves a residue with the web's pose and a quarter of its x scale, parented here, then
    /// destroys the web.
    /// </summary>
    private void RemovePlatformWithResidue(Transform web)
    {
        // instantiate new residue
        var newResidue = Instantiate(residuePrefab);
        newResidue.transform.parent = transform;
        newResidue.transform.position = web.position;
        newResidue.transform.localScale = web.localScale;
        newResidue.transform.localScale = new Vector3(web.localScale.x / 4, web.localScale.y, web.localScale.z);
        newResidue.transform.rotation = web.rotation;

        Destroy(web.gameObject);
    }

    #region Verifications

    /// <summary>
    /// A mismatch resets the state to None. Later moves and the release of that press then also
    /// fail until a new start sets the state.
    /// </summary>
    bool VerifyState(TouchState expectedState) {
        if (state != expectedState) {
            // unexpected touch events: set touch state to none
            state = TouchState.None;
            return false;
        }
        return true;
    }

    #endregion

    #region Input Section

    /// <summary>
    /// Stationary is handled like Moved, so holding still keeps adding time and lowers speed toward
    /// the super power threshold.
    /// </summary>
    protected void HandleSingleTouch() {
        Touch touch = Input.touches[0];

        switch (touch.phase) {

            case TouchPhase.Began: {
                    state = TouchState.SingleTouch;

                    OnStartInput(touch.position);
                    break;
                }

            case TouchPhase.Moved:
            case TouchPhase.Stationary: {
                    if (!VerifyState(TouchState.SingleTouch)) return;

                    OnMoveInput(touch.position);
                    break;
                }

            case TouchPhase.Ended: {
                    if (!VerifyState(TouchState.SingleTouch)) return;

                    // finish input
                    OnEndInput();
                    break;
                }
        }
    }

    /// <summary>
    /// Because of the else-if chain, the press frame only starts input. Moves begin on the
    /// following frame.
    /// </summary>
    protected void HandleMouseInput() {
        if (Input.GetMouseButtonDown(0)) {
            // start touch
            state = TouchState.Mouse;
            if (!VerifyState(TouchState.Mouse)) return;

            OnStartInput(Input.mousePosition);

        } else if (Input.GetMouseButton(0)) {
            // update touch
            if (!VerifyState(TouchState.Mouse)) return;

            OnMoveInput(Input.mousePosition);

        } else if (Input.GetMouseButtonUp(0)) {
            // finish touch
            if (!VerifyState(TouchState.Mouse)) return;

            OnEndInput();
        }
    }

    #endregion
}
