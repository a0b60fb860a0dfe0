/*
 * Platform bonus that swaps the platform physics material and tints platforms green; its duration
 * comes from PlatformBonus.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class StickyBonus : PlatformBonus
	{
		public StickyBonus (PhysicsMaterial2D originalWeb, PhysicsMaterial2D newWeb) : base(originalWeb, newWeb)
		{
			
		}

		public override Color Color {
			get {
				return new Color (0.253f, 0.843f, 0f); // Green
			}
		}

		public override BonusType Type {
			get {
				return BonusType.Sticky;
			}
		}
	}
}
