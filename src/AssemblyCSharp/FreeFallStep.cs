/*
 * Step with the text hidden and touch input off, so no web can be spun. It ends only when the egg
 * hits while this step is current, which hides the egg and starts completion.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FreeFallStep : TutorialStep
	{
		public FreeFallStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
			helper.textArea.gameObject.SetActive(false);
			helper.touchInput.enabled = false;
		}
		
		protected override void OnEggHit (object sender, EventArgs e)
		{			
			if (isCurrentStep)
			{
				helper.eggTransform.gameObject.SetActive(false);
				UIManager.Instance.StartCoroutine(FireStepCompleted(1f));
			}			
		}
		
		public override void OnUpdate ()
		{
		}
		
		public override string Text {
			get {
				return string.Empty;
			}
		}
	}
}
