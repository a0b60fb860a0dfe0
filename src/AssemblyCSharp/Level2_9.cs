/*
 * Builds a level with eggs, one moss piece at the origin that has a rotation but no movement, and
 * a fixed target at (0, -23), then stores the ref-filled egg count as the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_9 : Level
	{
		public Level2_9 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// The moss is placed at 90 degrees, which matches the first rotation key, and it turns
			// toward -90.
			new LevelBuilder(parent)
				.Eggs(Color.white, 20, 3f, 0f, ref eggCount)

				.Moss(Vector3.zero, Quaternion.Euler(0f, 0f, 90f), new Vector3(0.5f, 4f))
					.AddAnimation(5f, true)
						.AddRotation(new Vector3[] {new Vector3(0f, 0f, 90f), new Vector3(0f, 0f, -90f) })

				.Target(new Vector3(0f, -23f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.75f, 1.75f), Color.white)
				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.Sticky);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(11, 14, 17);
		}
	}
}
