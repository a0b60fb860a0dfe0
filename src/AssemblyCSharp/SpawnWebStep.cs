/*
 * Waits for the player to spin a web, with touch input in NoSuperPower mode and the egg and target
 * hidden.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class SpawnWebStep : TutorialStep
	{
	
		private bool expectInput = true;
		
		public SpawnWebStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
		
			helper.eggTransform.gameObject.SetActive(false);
			helper.touchInput.enabled = true;
			helper.touchInput.mode = Touch2.InteractionMode.NoSuperPower;
			helper.lockImage.enabled = false;
			helper.target.gameObject.SetActive(false);
		}
	
		public override void OnUpdate ()
		{		
			if( expectInput )
			{
				if( Input.touchCount > 0 || Input.GetMouseButtonDown(0) ) 
				{
					expectInput = false;
				}
			}
			else if( helper.touchInput.ControlPointsCount > 20 ||
					( Input.touchCount == 0 && !Input.GetMouseButton(0) && helper.touchInput.ControlPointsCount > 2 ) )
			{
				// After the first press, the step completes once the web has over 20 control
				// points, or on release with over 2. A 5-point swipe ends on release, while a
				// 25-point one ends while still held.
				OnStepCompleted();
			}
		}
		
		public override string Text {
			get {
				return "Swipe screen to spin web";
			}
		}
	}
}
