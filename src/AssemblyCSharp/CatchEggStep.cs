/*
 * Tutorial step in which the player must catch a falling egg. OnLoad clears existing platforms,
 * enables touch input in Both mode, and drops the egg from (-10, 27) toward a 2.5-scale target at
 * (0, -10), with the moss hidden. A hit while this step is current hides the egg and starts
 * completion, and a miss puts the egg back for another try.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class CatchEggStep : TutorialStep
	{
		bool hideText; 
		
		public CatchEggStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
			hideText = false;
			helper.touchInput.mode = Touch2.InteractionMode.Both;
			ResetEgg(new Vector3(-10, 27));
			ResetTarget(new Vector3(0, -10), new Vector3(2.5f, 2.5f));
			helper.touchInput.DestroyPlatforms(true, false);
			helper.touchInput.enabled = true;
			helper.lockImage.enabled = false;
			helper.eggTransform.gameObject.SetActive(true);
			helper.mossTransform.gameObject.SetActive(false);
			helper.target.gameObject.SetActive(true);
		}
		
		
		protected override void OnEggHit (object sender, EventArgs e)
		{			
			if (isCurrentStep)
			{
				helper.eggTransform.gameObject.SetActive(false);
				UIManager.Instance.StartCoroutine(FireStepCompleted(1f));
			}			
		}

		protected override void OnEggMissed (object sender, EventArgs e)
		{
			if (isCurrentStep)
			{
				// This is the same start point that OnLoad passes to ResetEgg, and velocity and
				// spin are cleared so each retry falls the same way.
				helper.eggTransform.localPosition = new Vector3(-10, 27);
				helper.eggTransform.localRotation = Quaternion.identity;
				helper.eggRigidBody.velocity = Vector2.zero;
				helper.eggRigidBody.angularVelocity = 0;
			}
		}
		
		public override void OnUpdate ()
		{
		}
		
		public override string Text {
			get {
				return "Catch the egg";
			}
		}
	
	}
}
