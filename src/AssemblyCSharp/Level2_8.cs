/*
 * Builds a level with eggs, two moss pieces sliding over adjacent ranges at y = 5, and a target
 * swinging through (0, -23) while turning from -30 to 30 degrees. It offers super gravity, sticky
 * and bouncy bonuses, and the egg count that Eggs fills in by reference becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_8 : Level
	{
		public Level2_8 (string name) : base (new LevelMetadata (name, false, "Some Powerups have desired effects, and some don't."))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// The moss pieces meet at (0, 5): the left one covers x = -7 to 0 and the right one 0
			// to 7, the same moss layout as in Level2_14.
			new LevelBuilder(parent)
				.Eggs(Color.white, 20, 3f, 0f, ref eggCount)

				.Moss(new Vector3(-7f, 5f, 0f), Quaternion.Euler(0f, 0f, -70f), new Vector3(0.5f, 2f))
					.AddAnimation(4f, true)
						.AddMovement(new Vector3[] {new Vector3(-7f, 5f), new Vector3(0f, 5f)})

				.Moss(new Vector3(0f, 5f, 0f), Quaternion.Euler(0f, 0f, 70f), new Vector3(0.5f, 2f))
					.AddAnimation(4f, true)
						.AddMovement(new Vector3[] {new Vector3(0f, 5f), new Vector3(7f, 5f)})

				.Target(new Vector3(-10f, -16.5f, 0f), Quaternion.Euler(0f, 0f, -30f), new Vector3(1.75f, 1.75f), Color.white)
					.AddAnimation(5f, true)
						.AddMovement(new Vector3[] {new Vector3(-10f, -16.5f), new Vector3(0f, -23f), new Vector3(10f, -16.5f)})
						.AddRotation(new Vector3[] {new Vector3(0f, 0f, -30f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 30f)})

				.Bonus(
					BonusGroup.Custom,
					BonusType.SuperGravity,
					BonusType.Sticky,
					BonusType.Bouncy);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(10, 15, 18);
		}
	}
}
