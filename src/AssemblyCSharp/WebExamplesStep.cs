/*
 * A tutorial step that, when loaded, hands three fixed positions to the touch input's
 * CreatePlatforms and supplies its instruction text; its per-frame update does nothing.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class WebExamplesStep : TutorialStep
	{
		public WebExamplesStep (TutorialStepHelper helper) : base (helper) {}
		
		public override void OnLoad()
		{
			helper.touchInput.CreatePlatforms(new Vector3[]{new Vector3(-10, 0, 0), new Vector3(-5, -5, 0), new Vector3(0, -7.5f, 0)});
		}
		
		public override void OnUpdate()
		{

		}

		public override string Text
		{
			get
			{
				return "spawn webs to guide the egg to the spiderweb";
			}
		}
	}
}
