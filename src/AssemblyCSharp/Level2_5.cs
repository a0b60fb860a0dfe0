/*
 * Builds a level with eggs, two tall wind areas at x = -13 and 13, and a target swinging from
 * (-12, -15) down to (0, -40) and up to (12, -15) while turning from -30 to 30 degrees. The egg
 * count that Eggs fills in by reference becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_5 : Level
	{
		public Level2_5 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// The two Wind calls differ only in x, so the wind layout is symmetric about x = 0.
			new LevelBuilder(parent)
				.Eggs(Color.white, 15, 3f, 0f, ref eggCount)
					.Wind(new Vector3(-13f, -5f), Quaternion.identity, new Vector3(4f, 40f), 3f, 1f, 0f)
					.Wind(new Vector3(13f, -5f), Quaternion.identity, new Vector3(4f, 40f), 3f, 1f, 0f)

				.Target(new Vector3(-12f, -15f, 0f), Quaternion.Euler(0f, 0f, -30f), new Vector3(1.75f, 1.75f), Color.white)
				.AddAnimation(5f, true)
					.AddMovement(new Vector3[] {new Vector3(-12f, -15f), new Vector3(0f, -40f), new Vector3(12f, -15f)})
					.AddRotation(new Vector3[] {new Vector3(0f, 0f, -30f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 30f)})

				.Bonus(
					BonusGroup.Custom,
					BonusType.Sticky,
					BonusType.Bouncy);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(8, 11, 14);
		}
	}
}
