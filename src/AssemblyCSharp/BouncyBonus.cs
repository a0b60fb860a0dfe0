/*
 * Platform bonus that swaps the platform physics material and tints platforms red-orange; its
 * duration comes from PlatformBonus.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class BouncyBonus : PlatformBonus
	{
		public BouncyBonus (PhysicsMaterial2D originalWeb, PhysicsMaterial2D newWeb) : base(originalWeb, newWeb)
		{

		}

		public override Color Color {
			get {
				return new Color (1f, 0.28f ,0f);	// red orange
			}
		}

		public override BonusType Type {
			get {
				return BonusType.Bouncy;
			}
		}
	}
}
