/*
 * Builds a level with eggs and two targets that cross in opposite directions: a white one at y =
 * -23 moving from x = -10 to 10, and a black one at y = 0 moving from 10 to -10. Both use the same
 * AddAnimation(5f, true) arguments, and the ref-filled egg count becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_6 : Level
	{
		public Level2_6 (string name) : base (new LevelMetadata (name, false, "The black Powerup temporarily reduces the size of the black spiderwebs."))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			new LevelBuilder(parent)
				.Eggs(Color.white, 20, 3f, 0f, ref eggCount)

				.Target(new Vector3(-10f, -23f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.75f, 1.75f), Color.white)
					.AddAnimation(5f, true)
						.AddMovement(new Vector3[] {new Vector3(-10f, -23f), new Vector3(10f, -23f)})

				.Target(new Vector3(10f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.75f, 1.75f), Color.black)
					.AddAnimation(5f, true)
						.AddMovement(new Vector3[] {new Vector3(10f, 0f), new Vector3(-10f, 0f)})

				.Bonus(
					BonusGroup.Custom,
					BonusType.ReduceTraps,
					BonusType.Freeze);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(8, 12, 16);
		}
	}
}
