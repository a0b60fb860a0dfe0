/*
 * Gravity bonus that sets zero gravity for one second. After the base sets gravity, it also stops
 * every Egg-tagged body by zeroing its linear and angular velocity.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class Freeze : GravityBonus
	{
		public Freeze ():base(Vector2.zero)
		{

		}

		public override BonusType Type
		{
			get { return BonusType.Freeze; }
		}

		public override Color Color {
			get {
				return new Color (0.324f, 0.445f, 0.882f);
			}
		}

		public override float Duration {
			get {
				return 1f;
			}
		}

		public override void ActivateBonus()
		{
			base.ActivateBonus ();
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("Egg")) {
				go.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
				go.GetComponent<Rigidbody2D> ().angularVelocity = 0;
			}
		}
	}
}
