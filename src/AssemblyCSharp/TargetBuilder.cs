/*
 * Creates a target from the target prefab at a given pose and scale, tints it through its
 * TargetBehavior, and leaves its AutoMovement to the base class's SetAutoMovement.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class TargetBuilder:AnimatedBuilder
	{
		private Vector3 position;
		private Quaternion rotation;
		private Vector3 scale;
		private Color color;

		public TargetBuilder(Vector3 position, Quaternion rotation, Vector3 scale, Color color, LevelBuilder previous = null):base (previous)
		{
			this.position = position;
			this.rotation = rotation;
			this.scale = scale;
			this.color = color;
		}

		public Transform Target
		{
			get;
			set;
		}

		/// <summary>
		/// Runs once from LevelBuilder.Target, which passes itself as previous so that the target
		/// joins that builder's parent; the color is set on the new instance, so each target can
		/// differ from the prefab.
		/// </summary>
		public override LevelBuilder BuildComponents (LevelBuilder previous)
		{
			var prefab = LevelManagerBehavior.instance.targetPrefab;
			this.Target = GameObject.Instantiate (prefab, this.position, this.rotation) as Transform;
			this.Target.localScale = this.scale;
			if (previous != null && previous.parent != null)
				this.Target.parent = previous.parent;
			var target = this.Target.GetComponent<TargetBehavior> ();
			target.color = this.color;

			return this;
		}

        protected override void UpdateAutoMovement()
        {
            // Target must already be built, or GetComponent is called on null.
            var automov = this.Target.GetComponent<AutoMovement>();
			SetAutoMovement(automov);
        }
	}
}
