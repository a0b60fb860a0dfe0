/*
 * Bonus that shrinks black targets to scale 0.5 for ten seconds and then restores them.
 * ChangeTargetSize(true) records each Target-tagged object's x scale in targetSizes.
 * ChangeTargetSize(false) reads those values back by array index, so restoring relies on the tag
 * search returning the same objects in the same order.
 */
using System;
using UnityEngine;
using System.Linq;

namespace AssemblyCSharp
{
	public class ReduceTrapsBonus : Bonus
	{

		private float[] targetSizes;

		public ReduceTrapsBonus ()
		{
			
		}

		public override BonusType Type {
			get {
				return BonusType.ReduceTraps;
			}
		}

		public override Color Color {
			get {
				return Color.black;
			}
		}

		public override float Duration {
			get {
				return 10f;
			}
		}

		public override void ActivateBonus ()
		{
			base.ActivateBonus ();
			ChangeTargetSize (true, 0.5f);

			TimerBehavior.Instance.AddEvent ("ReduceTraps", "Bonus", Duration, DeactivateBonus, false);
		}

		public override void DeactivateBonus ()
		{
			base.DeactivateBonus ();
			ChangeTargetSize (false);
		}

		private void ChangeTargetSize(bool store, float size = 0)
		{
			GameObject[] gos = GameObject.FindGameObjectsWithTag("Target");
			if (store) {
				targetSizes = new float[gos.Length];
			}
			for(int i = 0; i < gos.Length; i++){
				GameObject go = gos [i];
				if (store) {
					targetSizes [i] = go.transform.localScale.x;
				} else {
					size = targetSizes [i];
				}
				Color c = go.GetComponent<TargetBehavior> ().color;
				// Only black targets change. On restore, each one gets its recorded x scale on
				// both axes.
				if(c == Color.black)
					go.transform.localScale = new Vector3(size, size);
			}
		}
	}
}
