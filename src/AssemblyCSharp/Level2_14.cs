/*
 * Lays out a level under the given parent after the base scene is built. One LevelBuilder chain
 * places eggs, two sliding moss pieces, a target sliding along y = 2 and a custom bonus set, and
 * the egg count it fills in by reference becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_14 : Level
	{
		public Level2_14 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// The two moss paths meet at (0, 5): one runs from x = -7 to 0 and the other from 0 to
			// 7, and each starts where its moss is placed.
			var builder = new LevelBuilder(parent)
				.Eggs(Color.white, 20, 2f, 0f, ref eggCount)

				.Moss(new Vector3(-7f, 5f, 0f), Quaternion.Euler(0f, 0f, -70f), new Vector3(0.5f, 2f))
				.AddAnimation(4f, true)
					.AddMovement(new Vector3[] {new Vector3(-7f, 5f), new Vector3(0f, 5f)})

				.Moss(new Vector3(0f, 5f, 0f), Quaternion.Euler(0f, 0f, 70f), new Vector3(0.5f, 2f))
				.AddAnimation(4f, true)
					.AddMovement(new Vector3[] {new Vector3(0f, 5f), new Vector3(7f, 5f)})

				.Target(new Vector3(0f, 2f, 0f), Quaternion.Euler(0f, 0f, 180f), new Vector3(1.75f, 1.75f), Color.white)
				.AddAnimation(4f, true)
					.AddMovement(new Vector3[] {new Vector3(-3.5f, 2f), new Vector3(3.5f, 2f)})

				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.Bouncy);
			// Runs after the chain so it records whatever Eggs left in eggCount through the ref
			// argument.
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(10, 15, 18);
		}
	}
}
