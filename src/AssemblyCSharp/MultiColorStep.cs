/*
 * Teaches color matching with touch input off. The egg first drops from (-10, 15) toward the false
 * target at (-10, -10), then from (10, 15) toward the real target at (10, -10). HandleEggHit
 * counts LevelManager.EggHit events in hitCounter, which OnLoad zeroes, and OnStepCompleted hides
 * the false target and both markers.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class MultiColorStep : TutorialStep
	{
		int hitCounter;
		
		public MultiColorStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			hitCounter = 0;
			base.OnLoad ();
			
			ResetEgg(new Vector3(-10, 15));
			ResetTarget(new Vector3(10, -10), new Vector3(2.5f, 2.5f));			
			helper.touchInput.DestroyPlatforms(true, false);
			helper.touchInput.enabled = false;
			helper.lockImage.enabled = true;
			helper.eggTransform.gameObject.SetActive(true);
			helper.mossTransform.gameObject.SetActive(false);
			helper.target.gameObject.SetActive(true);
			helper.falseTarget.gameObject.SetActive(true);
			helper.falseTarget.transform.localPosition = new Vector3(-10, -10);
			helper.falseTarget.transform.localScale = new Vector3(2.5f, 2.5f);
			
			// Subscribes to LevelManager.EggHit directly; the handler unsubscribes itself on the
			// second hit. An exit before then leaves it subscribed, so it is removed first.
			LevelManager.EggHit -= new EventHandler(HandleEggHit);
			LevelManager.EggHit += new EventHandler(HandleEggHit);
		}
		
		void HandleEggHit (object sender, EventArgs e)
		{
			// Left subscribed by an exit, it would count the eggs of FreeFallStep.
			if (!isCurrentStep) return;
			hitCounter ++;
			
			switch ( hitCounter )
			{
			// First hit: shows the wrong marker and resets the egg above the real target.
			case 1:
				ResetEgg(new Vector3(10, 15));
				helper.wrong.gameObject.SetActive(true);
				
				break;
			// Second hit: shows the right marker, hides the egg, starts completion and
			// unsubscribes, so a later hit cannot advance the counter. Values past 2 match no case
			// anyway.
			case 2:
				helper.right.gameObject.SetActive(true);
				helper.eggTransform.gameObject.SetActive(false);
				UIManager.Instance.StartCoroutine(FireStepCompleted(1f));
				LevelManager.EggHit-= new EventHandler(HandleEggHit);
				break;
			}
		}
		
		public override void OnUpdate ()
		{
		}
		
		protected override void OnStepCompleted ()
		{
			base.OnStepCompleted ();
			helper.falseTarget.gameObject.SetActive(false);
			helper.right.gameObject.SetActive(false);
			helper.wrong.gameObject.SetActive(false);
		}
		
		public override string Text {
			get {
				return "Eggs should be caught\r\nin spiderwebs of the\r\nsame color";
			}
		}
	}
}
