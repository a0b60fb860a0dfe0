/*
 * Places one moss instance from the moss prefab with the given pose and scale, puts it under the
 * previous builder's parent when there is one, and passes its AutoMovement to the base class's
 * SetAutoMovement.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class MossBuilder:AnimatedBuilder
	{
		private Vector3 position;
		private Quaternion rotation;
		private Vector3 scale;

		public MossBuilder(Vector3 position, Quaternion rotation, Vector3 scale, LevelBuilder previous = null):base(previous)
		{
			this.position = position;
			this.rotation = rotation;
			this.scale = scale;
		}

		public Transform Moss
		{
			get;
			set;
		}

		/// <summary>
		/// Called by LevelBuilder.Moss right after construction; Moss is null before that, so
		/// UpdateAutoMovement must not run earlier.
		/// </summary>
		public override LevelBuilder BuildComponents (LevelBuilder previous = null)
		{
			var prefab = LevelManagerBehavior.instance.mossPrefab;
			this.Moss = GameObject.Instantiate (prefab, this.position, this.rotation) as Transform;
			this.Moss.localScale = this.scale;
			if (previous != null && previous.parent != null)
				this.Moss.parent = previous.parent;
			return this;
		}

        protected override void UpdateAutoMovement()
        {
            var automov = this.Moss.GetComponent<AutoMovement>();
			SetAutoMovement(automov);
        }
	}
}
