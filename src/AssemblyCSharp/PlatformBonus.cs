/*
 * Bonus that sets every non-null platform collider's material to newWeb while active and restores
 * originalWeb on deactivation. The current material is mirrored in
 * Touch2.Instance.platformMaterial. Duration comes from BonusBehavior.platformEventDuration. A
 * timer event keyed by the Type name calls DeactivateBonus when that time elapses.
 */
using System;
using UnityEngine;
using System.Linq;

namespace AssemblyCSharp
{
	public abstract class PlatformBonus : Bonus
	{
		private PhysicsMaterial2D originalWeb;
		private PhysicsMaterial2D newWeb;

		public PlatformBonus (PhysicsMaterial2D originalWeb, PhysicsMaterial2D newWeb)
		{
			this.originalWeb = originalWeb;
			this.newWeb = newWeb;
		}

		public override void ActivateBonus ()
		{
			base.ActivateBonus ();
			
			foreach (Collider2D f in Touch2.Instance.platforms.Select(p => p == null ? null : p.GetComponent<Collider2D>())) {
				if (f == null)
					continue;
				f.sharedMaterial = newWeb;
			}

			Touch2.Instance.platformMaterial = newWeb;

			if (TimerBehavior.Instance != null) {
				TimerBehavior.Instance.AddEvent (Type.ToString (), "Bonus", Duration, DeactivateBonus, false);
			}
		}

		public override void DeactivateBonus ()
		{
			base.DeactivateBonus ();

			if (TimerBehavior.Instance != null) {
				// Uses the same Type-name key that ActivateBonus registered under, so an early
				// deactivation clears the pending event.
				TimerBehavior.Instance.RemoveEvents (Type.ToString());
			}
			ResetPlatforms ();
		}

		public override float Duration {
			get {
				return BonusBehavior.platformEventDuration;
			}
		}

		// sets all of the platforms back to the original physics material
		protected void ResetPlatforms(){
			foreach (Collider2D f in Touch2.Instance.platforms.Select(p => p == null ? null : p.GetComponent<Collider2D>())) {
				if (f == null)
					continue;
				f.sharedMaterial = originalWeb;
			}
			Touch2.Instance.platformMaterial = originalWeb;
			// Set to white here as well, matching the tint that base.DeactivateBonus applied.
			Touch2.Instance.platformColor = Color.white;
		}
	}
}
