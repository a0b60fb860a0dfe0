/*
 * Freezes time and disables touch input, then on the first touch or click restores time, destroys
 * the platforms and completes.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class RemoveWebStep : TutorialStep
	{
		public RemoveWebStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
			Time.timeScale = 0;
			helper.touchInput.enabled = false;
			helper.lockImage.enabled = false;		
		}
		
		public override void OnUpdate ()
		{
			if (Input.touchCount > 0 || Input.GetMouseButtonDown(0)) 
			{
				// Update still runs at a zero time scale, which is what lets this tap be seen.
				Time.timeScale = 1;
				helper.touchInput.DestroyPlatforms(true, true);
				OnStepCompleted();
			}
		}
		
		public override string Text {
			get {
				return "tap anywhere to remove the web";
			}
		}
	}
}
