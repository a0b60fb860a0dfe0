using System;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Tutorial step that shows a power-up and completes 4 s after the released egg hits a web.
	/// </summary>
	public class BonusStep : TutorialStep
	{
		public BonusStep (TutorialStepHelper helper) : base(helper)
		{
		}
		
		public override void OnLoad ()
		{
			base.OnLoad ();
			
			helper.touchInput.enabled = true;
			// RayCastOnly is set so taps reach the power-up; OnStepCompleted returns the mode to
			// Both.
			helper.touchInput.mode = Touch2.InteractionMode.RayCastOnly;
			helper.bonus.transform.localPosition = new Vector3(0, 5);
			
			// Spins a web between the screen's points at one-third and two-thirds of the width and
			// mid-height, turned into world points as CreatePlatforms expects, to catch the egg.
			// A release in SuperPowerStep leaves a removal of the webs pending for 3 s, which would
			// clear this web before the egg reaches it.
			TimerBehavior.Instance.RemoveEvents("RemoveWebs");
			helper.touchInput.CreatePlatforms(new Vector3[] { Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 3f, Screen.height / 2f)), Camera.main.ScreenToWorldPoint(new Vector3(2f * Screen.width / 3f, Screen.height / 2f))});
			
			helper.eggTransform.gameObject.SetActive(false);
			helper.mossTransform.gameObject.SetActive(false);
			helper.target.gameObject.SetActive(false);
			helper.bonus.gameObject.SetActive(true);
			helper.bonus.GetComponent<SpriteRenderer>().enabled = true;
			helper.bonus.GetComponent<Collider2D>().enabled = true;
						
			// Both handlers unsubscribe themselves on their first call. Removing a new delegate
			// for the same method works because delegates compare by target and method. An exit
			// before the hit leaves HandleWebHit subscribed, so it is removed first.
			LevelManager.WebHit -= new EventHandler(HandleWebHit);
			LevelManager.WebHit += new EventHandler(HandleWebHit);
			LevelManager.BonusTriggered += new EventHandler(HandleBonusTriggered);
		}

		/// <summary>
		/// The egg is released from y = 25 only after the power-up fires.
		/// </summary>
		void HandleBonusTriggered (object sender, EventArgs e)
		{
			LevelManager.BonusTriggered -= new EventHandler(HandleBonusTriggered);
			helper.eggTransform.gameObject.SetActive(true);
			ResetEgg(new Vector3(0, 25f));
		}
		
		void HandleWebHit (object sender, EventArgs e)
		{
			// Left subscribed by an exit, it would hear the web of HitWebStep.
			if (!isCurrentStep) return;
			// The coroutine runs on the egg's EggBehavior. Unity stops it if that object is
			// deactivated before the 4 s pass.
			endStepCoroutine = helper.eggTransform.GetComponent<EggBehavior>().StartCoroutine(FireStepCompleted(4f));
			LevelManager.WebHit -= new EventHandler(HandleWebHit);
		}
		
		public override void OnUpdate ()
		{
		}
		
		public override string Text {
			get {
				return "Tap on Powerups to activate them.\r\n\r\nSome Powerups have desired effects,\r\nand some don't.";
			}
		}
		
		/// <summary>
		/// StopBonus is called here so the power-up's effect does not carry into the next step.
		/// </summary>
		protected override void OnStepCompleted ()
		{
			base.OnStepCompleted ();
			helper.bonus.GetComponent<TutorialBonusBehavior>().StopBonus();
			helper.touchInput.mode = Touch2.InteractionMode.Both;
		}
	}
}
