/*
 * Opening step: with gravity zeroed, the egg rests at (0, 9) above the target while the text
 * shows, and the first touch or click restores gravity and completes the step.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class IntroductionStep : TutorialStep
	{
		
		public IntroductionStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnUpdate ()
		{
			if (Input.touchCount > 0 || Input.GetMouseButtonDown(0)) 
			{
				// Physics2D.gravity is global, so it must be restored here or eggs would not fall
				// in later steps.
				Physics2D.gravity = new Vector2 (0, -9.81f);
				OnStepCompleted();
			}
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
			Physics2D.gravity = Vector2.zero;
			// An exit from RemoveWebStep leaves time frozen.
			Time.timeScale = 1;
			helper.touchInput.enabled = false;
		
			helper.touchInput.DestroyPlatforms(true, false);
			ResetEgg(new Vector3(0, 9));
			ResetTarget(new Vector3(0, -10), new Vector3(2, 2));
			helper.mossTransform.gameObject.SetActive(false);
			helper.target.gameObject.SetActive(true);
			helper.lockImage.enabled = false;
		}
		
		public override string Text {
			get {
				return "Catch the egg with the spiderweb\r\n\r\n(tap anywhere to continue)";
			}
		}
	}
}
