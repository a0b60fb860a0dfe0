/*
 * Drives a stretchable paddle from mouse or single-touch input. Dragging stretches this object
 * between the press point and the pointer. A press that starts on an "Egg" instead launches it on
 * release with an impulse along the drag and resets a WebBehavior. While an egg is held, Update
 * re-projects it to the screen each frame so the drag starts from the egg. A release over empty
 * space with movement leaves the collider enabled. The next press or a multi-touch disables it and
 * leaves a residue copy.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class TouchInputBehavior : MonoBehaviour {

    enum TouchState
    {
        None,
        Mouse,
        SingleTouch,
        MultiTouch
    };

    public Transform manager;
    public float speed = 1f;
    public float zPosition;
    public float multiplier = 1f;
    public Transform web;
    public GameObject residue;

    /// <summary>
    /// True while the collider is enabled. A change from true to false spawns a residue.
    /// </summary>
    protected bool activePaddle = false;

    protected int previousNumberOfTouches = 0;

    protected Vector2 q0 = Vector2.zero;
    protected Vector2 q1 = Vector2.zero;

    /// <summary>
    /// Compared with the touch's end position to recognize a tap.
    /// </summary>
    protected Vector2 singleTouchOrigin = Vector2.zero;

    GameObject egg;

    /// <summary>
    /// World position of q0 with z set to 0. p1 does the same for q1.
    /// </summary>
    public Vector3 p0 {
        get {
            var camera = Camera.main;
            var result = camera.ScreenToWorldPoint(new Vector3(q0.x, q0.y, camera.transform.position.z));
            result.z = 0;
            return result;
        }
    }

    public Vector3 p1 {
        get {
            var camera = Camera.main;
            var result = camera.ScreenToWorldPoint(new Vector3(q1.x, q1.y, camera.transform.position.z));
            result.z = 0;
            return result;
        }
    }

    TouchState state;

    /// <summary>
    /// Cache that lets ShowPaddle skip redundant renderer updates.
    /// </summary>
    bool currentPaddleVisibility;
    Color currentPaddleColor = Color.green;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // do not touch if game is not running
        if (GameControl.Instance.Paused) return;

        // handle egg position
        if (egg != null) {
            var camera = Camera.main;
            // Makes the launch vector run from the egg's current position to the pointer.
            q0 = camera.WorldToScreenPoint(egg.transform.position);
        }

        int numberOfTouches = Input.touchCount;
        switch (numberOfTouches) {
            case 0: // no touches - maybe it's a computer
                HandleMouseInput ();
            break;

            case 1: // one touch
                HandleSingleTouch ();
            break;

            default: // many touches
                // Multi-touch retires an active paddle but leaves the touch state unchanged.
                ActivatePaddle(false);
            break;
        }

        previousNumberOfTouches = numberOfTouches;
	}

    #region Verifications

    /// <summary>
    /// A mismatch also hides the paddle, then resets the state to None.
    /// </summary>
    bool VerifyState(TouchState expectedState) {
        if (state != expectedState)
        {
            // hide paddle because there are unexpected touch events
            // and set touch state to none
            ShowPaddle(false);
            state = TouchState.None;
            return false;
        }
        return true;
    }

    #endregion

    #region Input Section

    void OnStartInput(Vector2 v2) {

        Ray ray = Camera.main.ScreenPointToRay(v2);
        // Finds the 2D collider under the pointer along the camera ray.
        var hit = Physics2D.GetRayIntersection(ray);

        if (hit.collider != null && hit.collider.gameObject.tag == "Egg")
            egg = hit.collider.gameObject;

        // Every new press retires the previous paddle.
        ActivatePaddle(false);
        q0 = v2; 
    }

    void OnEndInput() { 
        var distance = Vector2.Distance(q0, q1);
        // Any pixel movement at all counts as a drag.
        var newPaddleVisibility = distance > 1e-05f;

        if (egg != null)
        {
            // The impulse is the world-space drag vector times multiplier. With the egg at (0,0),
            // a release at (2,1) and a multiplier of 1, it is (2,1).
            egg.GetComponent<Rigidbody2D>().AddForce((p1 - p0) * multiplier, ForceMode2D.Impulse);

            if (web != null)
            {
                WebBehavior webBehavior = web.gameObject.GetComponent<WebBehavior>();
                webBehavior.Reset(egg.transform, p1);
            }

            ShowPaddle(false);
            Clear();
        } else
        {
            // Without an egg, the collider stays enabled only if the pointer moved.
            ActivatePaddle(newPaddleVisibility);
            if (newPaddleVisibility)
            {
                UpdatePaddle();
                ShowPaddle(true, Color.white);
            }
            Clear();
        }
    }

    /// <summary>
    /// Returns to the idle state, so the next press starts fresh.
    /// </summary>
    void Clear() {
        state = TouchState.None;
        q0 = Vector2.zero;
        q1 = Vector2.zero;
        egg = null;
    }

    #endregion

    #region Single Touch

    protected void HandleSingleTouch () {
        Touch touch = Input.touches[0];

        switch (touch.phase) {

        case TouchPhase.Began: {
                state = TouchState.SingleTouch;
                singleTouchOrigin = touch.position;

                OnStartInput(touch.position);
                break;
            }

        case TouchPhase.Moved: {
                if (!VerifyState(TouchState.SingleTouch)) return;

                ShowPaddle(true, Color.green);
                q1 = touch.position;

                UpdatePaddle ();
                break;
            }

        case TouchPhase.Ended: {
                if (!VerifyState(TouchState.SingleTouch)) return;

                // A touch released at its origin hides and resets the paddle without calling
                // OnEndInput, so no egg is launched.
                if (Vector2.Distance(touch.position, singleTouchOrigin) < 1e-05f)
                {
                    ShowPaddle(false);
                    Clear();
                    return;
                }

                // finish input
                OnEndInput();
                break;
            }
        }
    }
    
    #endregion

    #region Mouse Input

    /// <summary>
    /// The press frame also falls into the GetMouseButton branch, so q1 starts at the press
    /// position. Mouse release has no tap check of its own, and the distance test in OnEndInput
    /// covers it.
    /// </summary>
    protected void HandleMouseInput () {
        bool newTouch = false;

        if (Input.GetMouseButtonDown(0)) {
            state = TouchState.Mouse;
            newTouch = true;
        }
        
        if (newTouch) {
            OnStartInput(Input.mousePosition);
        }

        if (Input.GetMouseButton(0)) {
            // update touch
            if (!VerifyState(TouchState.Mouse)) return;

            q1 = Input.mousePosition;

            ShowPaddle(true, Color.green);
            UpdatePaddle();

        } else if (Input.GetMouseButtonUp(0)) {
            // finish touch
            if (!VerifyState(TouchState.Mouse)) return;
            
            OnEndInput();
        }
    }

#endregion

    #region Move Paddle

    /// <summary>
    /// Forces the material to green, then stretches this transform from p0 to p1.
    /// </summary>
    protected void UpdatePaddle () {
        var renderer = GetComponent<Renderer>();
        renderer.material.color = Color.green;

        Common.SetPositionAndSize(transform, p0, p1, 0.5f, 2f);
    }

    /// <summary>
    /// The residue copies the paddle's pose at a quarter of its x scale and is parented to the
    /// paddle's parent.
    /// </summary>
    protected void ActivatePaddle (bool active) {
        if (activePaddle && !active)
        {
            var newResidue = Instantiate(residue);
            newResidue.transform.parent = transform.parent;
            newResidue.transform.position = transform.position;
            newResidue.transform.localScale = transform.localScale;
            newResidue.transform.localScale = new Vector3(transform.localScale.x / 4, transform.localScale.y, transform.localScale.z);
            newResidue.transform.rotation = transform.rotation;
        }
        activePaddle = active;
        GetComponent<Collider2D>().enabled = active;
    }

    protected void ShowPaddle (bool visible) {
        ShowPaddle(visible, Color.white);
    }

    protected void ShowPaddle(bool visible, Color color) {

        // verify
        if (visible == currentPaddleVisibility && color == currentPaddleColor) return;

        currentPaddleVisibility = visible;
        currentPaddleColor = color;

        // visibility control
        var renderer = GetComponent<Renderer>();
        renderer.enabled = visible;
        renderer.material.color = color;
    }
    
    #endregion
}
