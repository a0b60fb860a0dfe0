/*
 * Builds a level with eggs, four wind areas placed above, below, left and right of the origin, and
 * a white target sliding along y = -23 from x = -10 to 10. It offers moon and super gravity
 * bonuses, and the ref-filled egg count becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_14 : Level
	{
		public Level3_14 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// The top and bottom wind areas share a 7.5 by 30 size and use 90 and -90 degrees. The
			// side pair are narrower at 4 by 30, with the left one turned 180 degrees and the
			// right one unrotated.
			var builder = new LevelBuilder(parent)
				.Eggs(Color.white, 30, 2f, 0f, ref eggCount)

				.Wind(new Vector3(0f, 13f), Quaternion.Euler(0f, 0f, 90f), new Vector3(7.5f, 30f), 5f, 2f, 0f)
				.Wind(new Vector3(0f, -13f), Quaternion.Euler(0f, 0f, -90f), new Vector3(7.5f, 30f), 5f, 2f, 0f)
				.Wind(new Vector3(-13f, 0f), Quaternion.Euler(0f, 0f, 180f), new Vector3(4f, 30f), 3f, 1f, 0f)
				.Wind(new Vector3(13f, 0f), Quaternion.identity, new Vector3(4f, 30f), 3f, 1f, 0f)

				.Target(new Vector3(-10f, -23f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.5f, 1.5f), Color.white)
				.AddAnimation(5f, true)
					.AddMovement(new Vector3[] {new Vector3(-10f, -23), new Vector3(10f, -23)})
				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.SuperGravity);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(15, 20, 25);
		}
	}
}
