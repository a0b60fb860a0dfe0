/*
 * Puts the egg at (0, -8) below the target, which is moved to (0, 15) and turned 180 degrees. It
 * also shows the moss and sets touch input to SuperPowerOnly mode. A hit while this step is
 * current resets gravity, hides the egg and starts completion.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class SuperPowerStep : TutorialStep
	{
		bool hideText;
		
		public SuperPowerStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
			hideText = false;
			ResetEgg(new Vector3(0, -8));
			helper.eggTransform.gameObject.SetActive(true);
			helper.mossTransform.gameObject.SetActive(true);
			helper.target.gameObject.SetActive(true);
			helper.touchInput.enabled = true;
			helper.touchInput.mode = Touch2.InteractionMode.SuperPowerOnly;
			helper.target.gameObject.SetActive(true);
			helper.target.transform.localPosition = new Vector2(0, 15);
			helper.target.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 180f));
			helper.lockImage.enabled = false;
		}
		
		protected override void OnEggHit (object sender, EventArgs e)
		{			
			if (isCurrentStep)
			{
				// Called before completion so the gravity in effect when the egg lands does not
				// carry into later steps.
				helper.touchInput.ResetGravity();
				helper.eggTransform.gameObject.SetActive(false);
				UIManager.Instance.StartCoroutine(FireStepCompleted(1f));
			}			
		}
		
		public override void OnUpdate ()
		{
		}
		
		public override string Text {
			get {
				return "Tap and hold to activate Super Power\r\n\r\n(Release to deactivate)";
			}
		}
	}
}
