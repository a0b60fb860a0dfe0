/*
 * Base class for timed game bonuses. Activating a bonus marks it active and tints each non-null
 * platform sprite with the subclass Color. It then asks the timer to delay "ShowBonus" events by
 * Duration and raises BonusStarted. Deactivating tints the platforms back to white and raises
 * BonusEnded. Subclasses override both methods and call the base first.
 */
using System;
using UnityEngine;
using System.Linq;
using AssemblyCSharp;
using System.Runtime.CompilerServices;

namespace AssemblyCSharp
{
	public abstract class Bonus
	{
		public event EventHandler BonusStarted;
		public event EventHandler BonusEnded;

		protected bool active;

		public Bonus ()
		{
			active = false;
		}

		public virtual void ActivateBonus()
		{
			active = true;
			ColorPlatforms (Color);

			if (TimerBehavior.Instance != null) {
				TimerBehavior.Instance.DelayEvents ("ShowBonus", Duration);
			}
			if (BonusStarted != null) {
				BonusStarted (this, null);
			}
		}

		public virtual void DeactivateBonus()
		{
			active = false;
			ColorPlatforms (Color.white);
			if (BonusEnded != null) {
				BonusEnded (this, null);
			}
		}

		// colors the platform color
		protected void ColorPlatforms(Color color){
			// Null platforms map to null renderers, which the loop skips. The color is also
			// recorded in Touch2.Instance.platformColor.
			var renderers = Touch2.Instance.platforms.Select (p => p == null ? null : p.GetComponent<SpriteRenderer> ());
			foreach (SpriteRenderer r in renderers) {
				if (r == null)
					continue;				
				r.color = color;									
			}		
			Touch2.Instance.platformColor = color;
		}

		public abstract BonusType Type { get; }
		public abstract Color Color { get; }
		public abstract float Duration{ get; }
	}	
}
