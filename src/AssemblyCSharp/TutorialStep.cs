using System;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// One step of the tutorial. TutorialBehavior loads it, calls OnUpdate every frame while it is
	/// the current step, and loads the next step on StepCompleted.
	/// </summary>
	public abstract class TutorialStep
	{
		public event EventHandler StepCompleted;

		protected TutorialStepHelper helper;
		protected Coroutine endStepCoroutine;

		public TutorialStep(TutorialStepHelper helper)
		{
			this.helper = helper;
		}

		/// <summary>
		/// Every step stays subscribed to the egg events, so handlers check this first.
		/// </summary>
		protected bool isCurrentStep
		{
			get { return helper.currentStep == this; }
		}

		public virtual void OnLoad()
		{
			helper.currentStep = this;
			helper.tutorialText.text = Text;
			helper.textArea.gameObject.SetActive(!string.IsNullOrEmpty(Text));
			// The exit button removes these and the tutorial can be opened again, so they are
			// renewed here; removing first keeps a reloaded step from handling an egg twice.
			RemoveEventSubscriptions();
			LevelManager.EggHit += OnEggHit;
			LevelManager.EggMissed += OnEggMissed;
		}

		public abstract void OnUpdate();

		public abstract string Text { get; }

		protected virtual void OnStepCompleted()
		{
			if (StepCompleted != null)
				StepCompleted(this, EventArgs.Empty);
		}

		protected IEnumerator FireStepCompleted(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			OnStepCompleted();
		}

		protected virtual void OnEggHit(object sender, EventArgs e)
		{
		}

		protected virtual void OnEggMissed(object sender, EventArgs e)
		{
		}

		public void RemoveEventSubscriptions()
		{
			LevelManager.EggHit -= OnEggHit;
			LevelManager.EggMissed -= OnEggMissed;
		}

		/// <summary>
		/// Shows the egg at a local position, upright and still.
		/// </summary>
		protected void ResetEgg(Vector3 position)
		{
			helper.eggTransform.gameObject.SetActive(true);
			helper.eggTransform.localPosition = position;
			helper.eggTransform.localRotation = Quaternion.identity;
			helper.eggRigidBody.velocity = Vector2.zero;
		}

		/// <summary>
		/// The rotation is cleared because SuperPowerStep turns the target upside down.
		/// </summary>
		protected void ResetTarget(Vector3 position, Vector3 scale)
		{
			helper.target.localPosition = position;
			helper.target.localRotation = Quaternion.identity;
			helper.target.localScale = scale;
		}
	}
}
