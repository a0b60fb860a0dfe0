/*
 * Gravity bonus that doubles downward gravity to 19.62, twice 9.81, for five seconds, with a cyan
 * tint.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class SuperGravity : GravityBonus
	{
		public SuperGravity() : base(new Vector2(0, -19.62f))
		{

		}

		public override BonusType Type {
			get {
				return BonusType.SuperGravity;
			}
		}

		public override Color Color {
			get {
				return new Color (0, 0.843f, 0.816f);
			}
		}

		public override float Duration {
			get {
				return 5f;
			}
		}
	}
}
