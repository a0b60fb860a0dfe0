// Replacement for the curve helper that the scripts call: easing functions and eased samples of a
// Bezier curve, with only what Touch2, AutoMovement and WoodPainter use.
using System.Collections.Generic;
using UnityEngine;

public static class Interpolate
{
    public enum EaseType
    {
        EaseInOutQuad
    }

    /// <summary>
    /// Maps the share of the way done, from 0 to 1, to the share of the distance covered.
    /// </summary>
    public delegate float Function(float t);

    public static Function Ease(EaseType type)
    {
        // EaseInOutQuad is the only type: slow at both ends, fastest at the middle.
        return t => t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
    }

    /// <summary>
    /// Samples the Bezier curve whose control points are points at slices eased steps, the first
    /// sample on the first point and the last on the last point.
    /// </summary>
    public static IEnumerable<Vector3> NewBezier(Function ease, Vector3[] points, int slices)
    {
        for (int i = 0; i < slices; i++)
        {
            float t = slices > 1 ? ease((float)i / (slices - 1)) : 0;
            yield return Bezier(points, t);
        }
    }

    static Vector3 Bezier(Vector3[] points, float t)
    {
        // De Casteljau: blends neighbouring points until one is left.
        var work = (Vector3[])points.Clone();
        for (int n = work.Length - 1; n > 0; n--)
        {
            for (int i = 0; i < n; i++)
            {
                work[i] = work[i] * (1 - t) + work[i + 1] * t;
            }
        }
        return work[0];
    }
}
