/*
 * Builds a level with eggs, four fixed moss pieces on alternating sides, four wind areas at the
 * same heights, and a fixed target at (0, -23) that is smaller than in the level 2 files. The egg
 * count filled in through the ref argument becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_10 : Level
	{
		public Level3_10 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// Each wind area shares its y with one moss piece (12, 6, -6, -12). Going down the
			// column, the wind rotations alternate -90, 90, -90, 90 while the moss alternates x =
			// -10, 10, -10, 10.
			new LevelBuilder(parent)
				.Eggs(Color.white, 30, 2f, 0f, ref eggCount)

				.Moss(new Vector3(-10f, 12f), Quaternion.Euler(0f, 0f, 0f), new Vector3(0.5f, 2f))
				.Moss(new Vector3(10f, 6f), Quaternion.Euler(0f, 0f, 0f), new Vector3(0.5f, 2f))
				.Moss(new Vector3(-10f, -6f), Quaternion.Euler(0f, 0f, 0f), new Vector3(0.5f, 2f))
				.Moss(new Vector3(10f, -12f), Quaternion.Euler(0f, 0f, 0f), new Vector3(0.5f, 2f))

				.Wind(new Vector3(0f, 12f), Quaternion.Euler(0f, 0f, -90f), new Vector3(7.5f, 30f), 5f, 2f, 1f)
				.Wind(new Vector3(0f, 6f), Quaternion.Euler(0f, 0f, 90f), new Vector3(7.5f, 30f), 5f, 2f, 1f)
				.Wind(new Vector3(0f, -6f), Quaternion.Euler(0f, 0f, -90f), new Vector3(7.5f, 30f), 5f, 2f, 1f)
				.Wind(new Vector3(0f, -12f), Quaternion.Euler(0f, 0f, 90f), new Vector3(7.5f, 30f), 5f, 2f, 1f)

				.Target(new Vector3(0f, -23f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.5f, 1.5f), Color.white)

				.Bonus(
					BonusGroup.Custom,
					BonusType.SuperGravity);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(15, 20, 25);
		}
	}
}
