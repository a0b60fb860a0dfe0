/*
 * Builds a level with eggs, three fixed moss pieces, a black target at (4.75, -15) and a white one
 * at (10.6, -23), with the reduce-traps bonus as the only bonus. The egg count filled in by Eggs
 * becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_12 : Level
	{
		public Level3_12 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// Two moss pieces sit at 45 degrees, while the one at (12.5, -3.6) is at 315, which is
			// -45. It leans the other way at the same height as the piece at x = -1.4.
			new LevelBuilder(parent)
				.Eggs(Color.white, 20, 3f, 0f, ref eggCount)

				.Moss(new Vector3(-12.5f, 7.7f, 0f), Quaternion.Euler(0f, 0f, 45f), new Vector3(0.5f, 2f))
				.Moss(new Vector3(12.5f, -3.6f, 0f), Quaternion.Euler(0f, 0f, 315f), new Vector3(0.5f, 2f))
				.Moss(new Vector3(-1.4f, -3.6f, 0f), Quaternion.Euler(0f, 0f, 45f), new Vector3(0.5f, 2f))

				.Target(new Vector3(4.75f, -15f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.5f, 1.5f), Color.black)
				.Target(new Vector3(10.6f, -23f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.5f, 1.5f), Color.white)

				.Bonus(
					BonusGroup.Custom,
					BonusType.ReduceTraps);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(10, 15, 18);
		}
	}
}
