/*
 * Moves and turns the object each frame along eased Bezier curves that are sampled once from
 * control points. SetControlPoints and SetRotationControlPoints copy the points and store `slices`
 * samples of each curve. Update advances the timer t and blends the two samples on either side of
 * t's place in the array. When smoothLoop is set, t runs forward and back; otherwise it wraps to
 * the start. Update reads a sample array only when the matching control point array has more than
 * one entry.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class AutoMovement : MonoBehaviour {

	// Control points
	public Vector3[] ControlPoints;
	public Vector3[] RotationControlPoints;

	// Calculated using bezier ifunction
	private Vector3[] interpolates;
	private Vector3[] rotationInterpolates;
	private float t;
	private int slices = 100;

	// Public parameters
	public float animationTime = 3.0f;
	public bool smoothLoop = true;
	private bool ascending = true;

	// Easing used for the bezier interpolation
	public Interpolate.EaseType easeType = Interpolate.EaseType.EaseInOutQuad;

	void Update () {
		// Manage t
		UpdateT();
	
		// Find the current position between interpolates
		float step = (t / animationTime) * (slices - 1);
		int ceil = Mathf.CeilToInt(step);
		int floor = Mathf.FloorToInt(step);
		if (ControlPoints != null && ControlPoints.Length > 1)
		{
			Vector3 currentPos = interpolates[ceil]; 
			Vector3 prevPos = interpolates[floor];
			// The weight on prevPos is ceil-step, and currentPos gets the rest. When step is a
			// whole number, ceil equals floor, so that single sample is used unchanged.
			Vector3 pos = prevPos * (ceil - step) + currentPos * (1 - (ceil - step));
	
			// Assign value
			transform.localPosition = pos;
		} 

		// Set the rotation y using calculated bezier interpolates
		if (RotationControlPoints != null && RotationControlPoints.Length > 1)
		{
			Vector3 currentRotation = rotationInterpolates[ceil]; 
			Vector3 prevRotation = rotationInterpolates[floor];
			Vector3 rotation = prevRotation * (ceil - step) + currentRotation * (1 - (ceil - step));

			// The blended vector is applied as Euler angles, interpolated one component at a time.
			transform.localRotation = Quaternion.Euler(rotation);
		}
	}

	// Calculates t, either looping or going back and forth
	void UpdateT() {
		// t is clamped at each end so that step never leaves 0 to slices-1. With smoothLoop it is
		// pinned at the end and reverses; otherwise it jumps back to the start.
		if (ascending) {
			t += Time.deltaTime;
			if (t >= animationTime) {
				if (smoothLoop) {
					t = animationTime;
					ascending = false;
				} else {
					t = 0;
				}
			}
		} else {
			t -= Time.deltaTime;
			if (t <= 0) {
				if (smoothLoop) {
					t = 0;
					ascending = true;
				} else {
					t = animationTime;
				}
			}
		}
	}

	/// <summary>
	/// The ease is taken from easeType at the time of this call, so changing easeType later has no
	/// effect until the points are set again.
	/// </summary>
	public void SetControlPoints(IEnumerable<Vector3> v) {
		ControlPoints = v.ToArray();
		var ease = Interpolate.Ease(easeType);
		interpolates = Interpolate.NewBezier(ease, ControlPoints, slices).ToArray();
	}

	// Calculate parabolic function coefficients
	void CalculateParabolicInterpolates() {
		var x1 = ControlPoints[0];
		var x2 = ControlPoints[1];
		var x3 = ControlPoints[2];
		var A1 = -(x1.x * x1.x) + x2.x * x2.x;
		var B1 = -x1.x + x2.x;
		var D1 = -x1.y + x2.y;
		var A2 = -(x2.x * x2.x) + x3.x * x3.x;
		var B2 = -x2.x + x3.x;
		var D2 = -x2.y + x3.y;
		var w1 = -(B2/B1);
		var A3 = w1 * A1 + A2;
		var D3 = w1 * D1 + D2;
		var a = D3/A3;
		var b = (D1 - A1 * a) / B1;
		var c = x1.y - a * x1.x * x1.x - b * x1.x;

		// Samples to take
		float step = (Mathf.Max(new float[] { 
			Mathf.Abs(x1.x - x2.x),
			Mathf.Abs(x1.x - x3.x),
			Mathf.Abs(x2.x - x3.x) }))/slices;
	}

	public void SetRotationControlPoints(IEnumerable<Vector3> v) {
		RotationControlPoints = v.ToArray();
		var ease = Interpolate.Ease(easeType);
		rotationInterpolates = Interpolate.NewBezier(ease, RotationControlPoints, slices).ToArray();
	}
}
