/*
 * Last tutorial step: it hides the lock image, then on any touch or left click it completes,
 * stores PassedTutorial as 1 in PlayerPrefs and switches to the main menu.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FinishTutorialStep : TutorialStep
	{
		
		public FinishTutorialStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
			helper.lockImage.enabled = false;
		}
		
		public override void OnUpdate ()
		{
			if (Input.touchCount > 0 || Input.GetMouseButtonDown(0)) 
			{
				OnStepCompleted();
				PlayerPrefs.SetInt ("PassedTutorial", 1);
				UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.MainMenu, true, false);
			}
		}
		
		public override string Text {
			get {
				return "tap anywhere to finish the tutorial";
			}
		}
	}
}
