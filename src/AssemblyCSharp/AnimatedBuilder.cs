using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Base for pieces that can move along a curve: the Add methods store the animation and hand it
	/// at once to the built piece's AutoMovement, so they are called after the piece is built.
	/// </summary>
	public abstract class AnimatedBuilder:LevelBuilder
	{
		// Same defaults as AutoMovement, for a movement added without AddAnimation.
		private float animationTime = 3.0f;
		private bool smoothLoop = true;
		private Vector3[] controlPoints;
		private Vector3[] rotationControlPoints;

		public AnimatedBuilder(LevelBuilder previous = null):base(previous)
		{
		}

		public AnimatedBuilder AddAnimation (float time, bool smoothLoop = true)
		{
			this.animationTime = time;
			this.smoothLoop = smoothLoop;
			UpdateAutoMovement ();
			return this;
		}

		public AnimatedBuilder AddMovement (params Vector3[] points)
		{
			this.controlPoints = points;
			UpdateAutoMovement ();
			return this;
		}

		public AnimatedBuilder AddRotation (params Vector3[] points)
		{
			this.rotationControlPoints = points;
			UpdateAutoMovement ();
			return this;
		}

		protected abstract void UpdateAutoMovement ();

		/// <summary>
		/// Without movement or rotation points the AutoMovement is turned off, so the piece stays
		/// still; either kind alone moves or turns it.
		/// </summary>
		protected void SetAutoMovement (AutoMovement automov)
		{
			if (this.controlPoints == null && this.rotationControlPoints == null) {
				automov.enabled = false;
				return;
			}
			if (this.controlPoints != null)
				automov.SetControlPoints (this.controlPoints);
			if (this.rotationControlPoints != null)
				automov.SetRotationControlPoints (this.rotationControlPoints);
			automov.animationTime = this.animationTime;
			automov.smoothLoop = this.smoothLoop;
			automov.enabled = true;
		}
	}
}
