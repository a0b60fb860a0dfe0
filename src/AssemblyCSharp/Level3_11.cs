/*
 * Builds a level with eggs, two fixed moss pieces tilted 45 degrees, a black target at (-5.5, -13)
 * above a white target at (0, -23), and a reduce-traps bonus. The ref-filled egg count becomes the
 * level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_11 : Level
	{
		public Level3_11 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// None of the elements here gets AddAnimation, so every piece is described only by its
			// placement.
			new LevelBuilder(parent)
				.Eggs(Color.white, 20, 3f, 0f, ref eggCount)

				.Moss(new Vector3(-11.5f, 6.5f, 0f), Quaternion.Euler(0f, 0f, 45f), new Vector3(0.5f, 3f))
				.Moss(new Vector3(3.3f, -8.3f, 0f), Quaternion.Euler(0f, 0f, 45f), new Vector3(0.5f, 3f))

				.Target(new Vector3(-5.5f, -13f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.5f, 1.5f), Color.black)
				.Target(new Vector3(0f, -23f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.5f, 1.5f), Color.white)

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
