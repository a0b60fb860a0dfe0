/*
 * Step with the text area hidden that ends on the egg's first hit or miss, since both events go
 * through EndStep.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FreeFall2Step : TutorialStep
	{
		public FreeFall2Step (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
			helper.textArea.gameObject.SetActive(false);
		}
		
		protected override void OnEggHit (object sender, EventArgs e)
		{
			EndStep ();
		}

		protected override void OnEggMissed (object sender, EventArgs e)
		{	
			EndStep ();
		}
		
		private void EndStep()
		{
			// Events raised while another step is current are ignored here.
			if (isCurrentStep)
			{		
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
