/*
 * Bundles the scene references that a tutorial step needs into one object, so steps can share a
 * single set of transforms, UI elements and input. The fields are plain public references with no
 * logic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	public class TutorialStepHelper
	{
		public Transform textArea;
		public Text tutorialText;
		public Image lockImage;
		public Image bonusImage;
		public TutorialStep currentStep;
		public Touch2 touchInput;
		public Transform startTouch;
		public Transform stopTouch;
		public Transform touchAnimator;
		public Transform eggTransform;
		public Transform mossTransform;
		public Transform target;
		public Transform bonus;
		public Transform falseTarget;
		public Transform right, wrong;
		public Rigidbody2D eggRigidBody;

	}
}
