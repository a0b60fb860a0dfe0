/*
 * Builds a wind zone from the wind prefab: its AreaEffector2D pushes with the given magnitude, its
 * particle lifetime follows the zone height, and a positive duration makes WindBehavior alternate
 * the wind.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class WindBuilder:LevelBuilder
	{
		private Vector3 position;
		private Quaternion rotation;
		private Vector3 scale;
		private float magnitude;
		private float variance;
		float duration;

		public WindBuilder(Vector3 position, Quaternion rotation, Vector3 scale, float magnitude, float variance, float duration, LevelBuilder previous = null):base (previous)
		{
			this.position = position;
			this.rotation = rotation;
			this.scale = scale;
			this.magnitude = magnitude;
			this.variance = variance;
			this.duration = duration;
		}

		public override LevelBuilder BuildComponents (LevelBuilder previous)
		{
			var prefab = LevelManagerBehavior.instance.windPrefab;
			var wind = GameObject.Instantiate (prefab, this.position, this.rotation) as Transform;
			wind.localScale = this.scale;
			if (previous != null && previous.parent != null)
				wind.parent = previous.parent;

            // Zero or a negative duration leaves the wind steady, with no alternation added.
            if (this.duration > 0)
                wind.GetComponent<WindBehavior>().AddWindAlternation(this.duration);

			var effector = wind.GetComponent<AreaEffector2D>();
			effector.forceAngle = 90;
			effector.forceMagnitude = this.magnitude;

			var particleEmitter = wind.FindChild("ParticleEmitter").GetComponent<ParticleSystem>();
			// Lifetime grows with the square root of the zone height: scale.y 30 gives sqrt(6),
			// about 2.45 seconds, and scale.y 5 gives 1 second.
			particleEmitter.startLifetime = Mathf.Sqrt(scale.y/5);

			return this;
		}
	}
}
