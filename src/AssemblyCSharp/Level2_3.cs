/*
 * Builds a level with eggs, a wind area under them, and a target moving vertically between y = -15
 * and -30, offering super and reverse gravity bonuses. The egg count filled in by the Eggs call
 * becomes the level total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_3 : Level
	{
		public Level2_3 (string name)
			: base (new LevelMetadata (name, false, "Use your Super Power to slow the fall of the eggs."))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			new LevelBuilder(parent)
				.Eggs(Color.white, 30, 2f, 0f, ref eggCount)
					.Wind(new Vector3(0f, -12f), Quaternion.identity, new Vector3(6f, 12f), 3f, 1f, 2f)

				.Target(new Vector3(0f, -15f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.75f, 1.75f), Color.white)
				.AddAnimation(5f, true)
					.AddMovement(new Vector3[] {new Vector3(0f, -15f), new Vector3(0f, -30f)})

				.Bonus(
					BonusGroup.Custom,
					BonusType.SuperGravity,
					BonusType.ReverseGravity);
			// Follows the chain so that the ref count is complete.
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars(15, 21, 27);
		}
	}
}
