/*
 * Gravity bonus using the Moon's surface gravity, 1.622 downward, for five seconds, with a grey
 * tint.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class MoonBonus : GravityBonus
	{
		public MoonBonus ():base(new Vector2(0, -1.622f))
		{ 
		}

		public override BonusType Type {
			get {
				return BonusType.MoonGravity;
			}
		}

		public override Color Color {
			get {
				return new Color (0.625f, 0.625f, 0.625f);
			}
		}

		public override float Duration {
			get {
				return 5f;
			}
		}
	}
}
