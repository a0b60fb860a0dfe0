/*
 * Drives the tutorial as a fixed sequence of steps. Awake finds named children of this object and
 * packs them into one shared TutorialStepHelper. It then builds eleven steps in order and
 * subscribes each step's StepCompleted event to advance the sequence. Each frame, Update forwards
 * to the current step's OnUpdate. Completing the last step wraps back to the first. The static
 * Instance lets the UI's tutorial exit button reach RemoveEventSubscriptions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using AssemblyCSharp;

public class TutorialBehavior : MonoBehaviour {
	public static TutorialBehavior Instance;
	public Transform eggPrefab;
	private Transform eggTransform;
	private Rigidbody2D eggRigidBody;
	private List<TutorialStep> steps; 
	int currentStepIndex;

	void Awake()
	{
		// Overwritten by each Awake, so the most recently awakened tutorial owns Instance.
		Instance = this;
		// The lookups are by exact child name; a missing child returns null and the following
		// GetComponent call throws.
		Transform textArea = transform.FindChild("HUD").FindChild("TextArea");
		Text tutorialText = textArea.FindChild("TutorialText").GetComponent<Text>();
		eggTransform = transform.FindChild("Egg");
		eggRigidBody = eggTransform.GetComponent<Rigidbody2D>();
		Transform mossTransform = transform.FindChild("Moss");
		Transform startTouch = transform.FindChild("StartTouch");
		Transform stopTouch = transform.FindChild("EndTouch");
		Transform touchAnimator = transform.FindChild("TouchAnimator");
		Touch2 touchInput = this.GetComponent<Touch2>();
		Transform target = transform.FindChild("Target");
		Transform right = transform.FindChild("Right");
		Transform wrong = transform.FindChild("Wrong");
		Transform falseTarget = transform.FindChild("FalseTarget");
		Image lockImage = transform.FindChild("HUD").FindChild("LockImage").GetComponent<Image>();
		Image bonusImage = textArea.FindChild("BonusImage").GetComponent<Image>();
		Transform bonus = transform.Find("TutorialBonus");


		TutorialStepHelper helper = new TutorialStepHelper
		{
			tutorialText = tutorialText, 
			eggTransform = eggTransform, 
			eggRigidBody = eggRigidBody, 
			startTouch = startTouch, 
			stopTouch = stopTouch, 
			touchAnimator = touchAnimator, 
			touchInput = touchInput,
			textArea = textArea,
			mossTransform = mossTransform,
			lockImage = lockImage,
			target = target,
			bonusImage = bonusImage,
			bonus = bonus,
			falseTarget = falseTarget,
			right = right,
			wrong = wrong
		};

		// List position is the step index, so this order is the order the player sees.
		steps = new List<TutorialStep>();
		steps.Add(new IntroductionStep (helper));
		steps.Add(new FreeFallStep (helper));
		steps.Add (new SpawnWebStep (helper));
		steps.Add (new HitWebStep (helper));
		steps.Add (new RemoveWebStep (helper));
		steps.Add(new FreeFall2Step(helper));
		steps.Add (new MultiColorStep(helper));
		steps.Add(new SuperPowerStep(helper));
		steps.Add (new BonusStep (helper));
		steps.Add (new CatchEggStep (helper));
		steps.Add (new FinishTutorialStep (helper));

		foreach (TutorialStep step in steps)
		{
			// Every step's completion advances the sequence; the sender is ignored, so whichever
			// step raises the event moves the index forward.
			step.StepCompleted += (sender, eventArgs) => 
			{
				LoadNextStep();
			};
		}
	}
	// Use this for initialization
	void Start () 
	{
		Reset();
		LoadStep();
	}

	/// <summary>
	/// Restarts at index 0 and immediately loads that step.
	/// </summary>
	public void Reset()
	{
		currentStepIndex = 0;
		LoadStep();
	}

	/// <summary>
	/// Lets each step detach its own handlers when the tutorial is closed from the UI.
	/// </summary>
	public void RemoveEventSubscriptions()
	{
		foreach(TutorialStep step in steps)
		{
			step.RemoveEventSubscriptions();
		}
	}

	void HandleTouchCompleted (object sender, System.EventArgs e)
	{
		LoadNextStep();
	}

	void Update () 
	{
		// Only the current step receives per-frame updates.
		steps[currentStepIndex].OnUpdate();
	}

	void LoadNextStep()
	{
		currentStepIndex++;
		// With eleven steps, finishing index 10 makes the index 11, which equals Count, so the
		// sequence restarts from step 0.
		if(currentStepIndex == steps.Count)
		{
			currentStepIndex = 0;
			Reset();
		}
		LoadStep();
	}

	void LoadStep()
	{
		steps[currentStepIndex].OnLoad();
	}
}
