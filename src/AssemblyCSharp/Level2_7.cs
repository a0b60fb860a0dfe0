/*
 * Builds a level with eggs, a white target moving vertically from y = -23 to 0, and two black
 * targets at y = 0 that each slide to the other's start point. The egg count filled in by
 * reference then becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_7 : Level
	{
		public Level2_7 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// The black targets mirror each other: one runs from x = 10 to -10 and the other from
			// -10 to 10, with identical animation arguments. Their paths cross at (0, 0), the top
			// end of the white target's path.
			new LevelBuilder(parent)
				.Eggs(Color.white, 20, 3f, 0f, ref eggCount)

				.Target(new Vector3(0f, -23f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.75f, 1.75f), Color.white)
					.AddAnimation(5f, true)
						.AddMovement(new Vector3[] {new Vector3(0f, -23f), new Vector3(0f, 0f)})

				.Target(new Vector3(10f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.75f, 1.75f), Color.black)
					.AddAnimation(5f, true)
						.AddMovement(new Vector3[] {new Vector3(10f, 0f), new Vector3(-10f, 0f)})

				.Target(new Vector3(-10f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.75f, 1.75f), Color.black)
					.AddAnimation(5f, true)
						.AddMovement(new Vector3[] {new Vector3(-10f, 0f), new Vector3(10f, 0f)})

				.Bonus(
					BonusGroup.Custom,
					BonusType.ReduceTraps);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(11, 14, 17);
		}
	}
}
