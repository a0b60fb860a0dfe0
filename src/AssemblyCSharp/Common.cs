/*
 * Stretches a transform between two points: it is centred on their midpoint, its x axis is turned
 * along the segment, and its x scale is set to the segment's length times multiplier.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	public static class Common
	{
		public static void SetPositionAndSize (Transform transform, Vector3 v3Start, Vector3 v3End, float yScale, float multiplier) {
			Vector3 pos = (v3End - v3Start) / 2 + v3Start;
			transform.position = pos;
			Vector3 diff = v3End - v3Start;
			transform.rotation = Quaternion.FromToRotation (Vector3.right, diff);
			transform.localScale = new Vector3 (diff.magnitude * multiplier, yScale, 1);
		}
    }
}
