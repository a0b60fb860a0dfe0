/*
 * Places a wood piece from the wood prefab with a pose and scale under the previous builder's
 * parent, then either gives its AutoMovement a path or switches that movement off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	class WoodBuilder:LevelBuilder
	{
		private Vector3 position;
		private Quaternion rotation;
		private Vector3 scale;
		private float animationTime;
		/// <summary>
		/// Position path for the wood's movement; when null, the wood stays where it was placed.
		/// </summary>
		private IEnumerable<Vector3> controlPoints;
		/// <summary>
		/// Read only when controlPoints is set, so rotation points on their own are ignored.
		/// </summary>
		private IEnumerable<Vector3> rotationControlPoints;

		public WoodBuilder(Vector3 position, Quaternion rotation, Vector3 scale, LevelBuilder previous = null):base(previous)
		{
			this.position = position;
			this.rotation = rotation;
			this.scale = scale;
        }

        override public LevelBuilder BuildComponents(LevelBuilder previous = null)
        {
            var prefab = LevelManagerBehavior.instance.woodPrefab;
			var wood = GameObject.Instantiate (prefab, this.position, this.rotation) as Transform;
			wood.localScale = this.scale;
			if (previous != null && previous.parent != null)
				wood.parent = previous.parent;
			var automov = wood.GetComponent<AutoMovement>();
			// Without control points, movement is disabled and neither animationTime nor rotation
			// points reach the AutoMovement.
			if (this.controlPoints != null)
			{
				automov.SetControlPoints(this.controlPoints);
	            automov.animationTime = this.animationTime;
	            if (this.rotationControlPoints != null)
	            {
					automov.SetRotationControlPoints(this.rotationControlPoints);
	            }
			}
			else
				automov.enabled = false;
	        return this;
	    }
	}
}
