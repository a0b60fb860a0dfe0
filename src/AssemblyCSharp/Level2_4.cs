/*
 * Builds a level with eggs and one target that travels from (-10, -30) up through (0, -15) to (10,
 * -30), turning from -30 through 0 to 30 degrees along the way. It then stores the ref-filled egg
 * count as the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_4 : Level
	{
		public Level2_4 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			new LevelBuilder(parent)
				.Eggs(Color.white, 10, 3f, 0f, ref eggCount)

				.Target(new Vector3(-10f, -30f, 0f), Quaternion.Euler(0f, 0f, -30f), new Vector3(1.75f, 1.75f), Color.white)
				.AddAnimation(5f, true)
					.AddMovement(new Vector3[] {new Vector3(-10f, -30f), new Vector3(0f, -15f), new Vector3(10f, -30f)})
					.AddRotation(new Vector3[] {new Vector3(0f, 0f, -30f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 30f)})

				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.ReverseGravity,
					BonusType.Freeze);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			// Passes three ascending thresholds, 4, 6 and 8, to the base overload.
			return CalculateStars(4, 6, 8);
		}
	}
}
