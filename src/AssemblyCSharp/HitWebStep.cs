/*
 * Drops the egg from y = 27 at the x of the touch input's center, with touch input disabled, and
 * completes when LevelManager raises WebHit.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class HitWebStep : TutorialStep
	{
		public HitWebStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
			helper.textArea.gameObject.SetActive(false);
			helper.touchInput.enabled = false;
			
			Vector3 center = helper.touchInput.Center;
		
			ResetEgg(new Vector3(center.x, 27));
		
			// Restores normal time, which an exit from RemoveWebStep can leave at 0.
			Time.timeScale = 1;
			// An exit before the hit leaves it subscribed, so it is removed first.
			LevelManager.WebHit -= new EventHandler(HandleWebHit);
			LevelManager.WebHit += new EventHandler(HandleWebHit);
		}
		
		void HandleWebHit (object sender, EventArgs e)
		{
			// The coroutine runs on the egg's EggBehavior and is kept in endStepCoroutine, and
			// unsubscribing afterwards keeps later web hits from starting it again.
			endStepCoroutine = helper.eggTransform.GetComponent<EggBehavior>().StartCoroutine(FireStepCompleted(1f));
			LevelManager.WebHit -= new EventHandler(HandleWebHit);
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
