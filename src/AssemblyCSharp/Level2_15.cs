/*
 * Builds a level with eggs and one target that swings along a three-point path through (0, -23)
 * while turning from -30 to 30 degrees. It then stores the egg count gathered through the ref
 * argument as the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_15 : Level
	{
		public Level2_15 (string name) : base (new LevelMetadata (name, false, "Catch at least 30 eggs to clear this stage"))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			new LevelBuilder(parent)
				.Eggs(Color.white, 60, 1f, 0f, ref eggCount)

				.Target(new Vector3(-10f, -16.5f, 0f), Quaternion.Euler(0f, 0f, -30f), new Vector3(1.75f, 1.75f), Color.white)
				.AddAnimation(5f, true)
					.AddMovement(new Vector3[] {new Vector3(-10f, -16.5f), new Vector3(0f, -23f), new Vector3(10f, -16.5f)})
					.AddRotation(new Vector3[] {new Vector3(0f, 0f, -30f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 30f)});
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			// The first threshold, 30, matches the 30 eggs named in the level's hint text.
			return CalculateStars(30, 45, 55);
		}
	}
}
