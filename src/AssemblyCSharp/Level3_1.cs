/*
 * Builds a level with eggs, two fixed moss pieces at x = -10 and 10, two opposed wind areas at y =
 * 4 and -4, and a fixed target tilted 330 degrees at (-10, -21.5). The egg count filled in by Eggs
 * becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_1 : Level
	{
		public Level3_1 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// The wind areas are rotated -90 and 90 degrees, so they face opposite ways at
			// mirrored heights.
			new LevelBuilder(parent)
				.Eggs(Color.white, 30, 2.5f, 0f, ref eggCount)

				.Moss(new Vector3(10f, 0f, 0f), Quaternion.identity, new Vector3(0.5f, 2f))
				.Moss(new Vector3(-10f, 0f, 0f), Quaternion.identity, new Vector3(0.5f, 2f))

				.Wind(new Vector3(0f, 4f), Quaternion.Euler(0f, 0f, -90f), new Vector3(7.5f, 30f), 5f, 2f, 0f)
				.Wind(new Vector3(0f, -4f), Quaternion.Euler(0f, 0f, 90f), new Vector3(7.5f, 30f), 5f, 2f, 0f)

				.Target(new Vector3(-10f, -21.5f, 0f), Quaternion.Euler(0f, 0f, 330f), new Vector3(1.75f, 1.75f), Color.white)

				.Bonus(
					BonusGroup.Custom,
					BonusType.SuperGravity,
					BonusType.Freeze);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(15, 21, 27);
		}
	}
}
