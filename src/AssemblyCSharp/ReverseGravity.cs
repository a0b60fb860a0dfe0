/*
 * Gravity bonus that turns gravity upward at 9.8 for five seconds with a yellow tint. It also asks
 * the timer to delay "Egg" events by the same Duration.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ReverseGravity : GravityBonus
	{
		public ReverseGravity ():base(new Vector2(0, 9.8f))
		{
			
		}

		public override void ActivateBonus ()
		{
			base.ActivateBonus ();

			TimerBehavior.Instance.DelayEvents ("Egg", Duration);
		}

		public override BonusType Type {
			get {
				return BonusType.ReverseGravity;
			}
		}

		public override Color Color {
			get {
				return new Color (0.843f, 0.843f, 0f);
			}
		}

		public override float Duration {
			get {
				return 5f;
			}
		}
	}
}
