/*
 * Bonus that replaces Physics2D.gravity with a given vector and later restores (0, -9.81).
 * Activation subscribes to PropertyChanged on the current level metadata. It also registers a
 * "Gravity" timer event that calls DeactivateBonus after Duration.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public abstract class GravityBonus : Bonus
	{
		protected Vector2 gravity;

		public GravityBonus (Vector2 gravity)
		{
			this.gravity = gravity;
		}

		private void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (!active) {
				return;
			} 
			// While active, the bonus ends early once the level's ActiveEggs reaches zero; other
			// property changes are ignored.
			if (e.PropertyName == "ActiveEggs" && GameControl.Instance.CurrentLevelMetadata.ActiveEggs == 0) {
				DeactivateBonus ();
			}
		}

		public override void ActivateBonus()
		{
			base.ActivateBonus ();
			// Removed first, so activating again never subscribes the handler twice.
			GameControl.Instance.CurrentLevelMetadata.PropertyChanged -= HandlePropertyChanged;
			GameControl.Instance.CurrentLevelMetadata.PropertyChanged += HandlePropertyChanged;

			// Change physics2d gravity
			Physics2D.gravity = gravity;
			TimerBehavior.Instance.AddEvent ("Gravity", "Bonus", Duration, DeactivateBonus, false);
		}

		public override void DeactivateBonus()
		{
			base.DeactivateBonus ();
			Physics2D.gravity = new Vector3(0, -9.81f);	
		}
		
	}	
}
