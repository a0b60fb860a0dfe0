/*
 * Builds a level with eggs, four fixed moss pieces in mirrored pairs, and two fixed bottom
 * targets, a black one at x = -11 and a white one at 11. A black target slides across y = 0, and
 * the egg count filled in through the ref argument becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_13 : Level
	{
		public Level3_13 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// Each moss pair mirrors about x = 0 with angles 45 and 315. The lower pair at y =
			// -21.7 sits 7.8 units apart, from x = -3.9 to 3.9.
			new LevelBuilder(parent)
				.Eggs(Color.white, 30, 2f, 0f, ref eggCount)

				.Moss(new Vector3(-11f, 7f, 0f), Quaternion.Euler(0f, 0f, 45f), new Vector3(0.5f, 3f))
				.Moss(new Vector3(11f, 7f, 0f), Quaternion.Euler(0f, 0f, 315f), new Vector3(0.5f, 3f))
				.Moss(new Vector3(-3.9f, -21.7f, 0f), Quaternion.Euler(0f, 0f, 315f), new Vector3(0.5f, 3f))
				.Moss(new Vector3(3.9f, -21.7f, 0f), Quaternion.Euler(0f, 0f, 45f), new Vector3(0.5f, 3f))

				.Target(new Vector3(-11f, -23f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.5f, 1.5f), Color.black)

				.Target(new Vector3(-10f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.5f, 1.5f), Color.black)
					.AddAnimation(3f, true)
						.AddMovement(new Vector3[] {new Vector3(-10f, 0f), new Vector3(10f, 0f)})

				.Target(new Vector3(11f, -23f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.5f, 1.5f), Color.white)

				.Bonus(
					BonusGroup.Custom,
					BonusType.ReduceTraps);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(15, 20, 25);
		}
	}
}
