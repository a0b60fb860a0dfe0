/*
 * Builds a level with eggs, a fixed target at (0, -21.5) and two moss pieces that slide toward
 * each other, then records the egg count that Eggs fills in by reference as the level total.
 * CalculateStars hands three fixed thresholds to the base overload.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_2 : Level
	{
		public Level2_2 (string name) : base (new LevelMetadata (name, false, string.Empty))
		{
		}

		public override void CreateScene (Transform parent)
		{
			base.CreateScene(parent);
			int eggCount = 0;

			// The moss paths mirror each other: the left one runs from x = -12 to -3.5 and the
			// right one from 12 to 3.5, leaving a 7-unit gap at their closest.
			var builder = new LevelBuilder(parent)
				.Eggs(Color.white, 15, 3f, 0f, ref eggCount)

				.Target(new Vector3(0f, -21.5f, 0f), Quaternion.Euler(0f, 0f, 0f), new Vector3(1.75f, 1.75f), Color.white)

				.Moss(new Vector3(-12f, 5f, 0f), Quaternion.Euler(0f, 0f, -70f), new Vector3(0.5f, 2f))
				.AddAnimation(4f, true)
					.AddMovement(new Vector3[] {new Vector3(-12f, 5f), new Vector3(-3.5f, 5f)})

				.Moss(new Vector3(12f, 5f, 0f), Quaternion.Euler(0f, 0f, 70f), new Vector3(0.5f, 2f))
				.AddAnimation(4f, true)
					.AddMovement(new Vector3[] {new Vector3(12f, 5f), new Vector3(3.5f, 5f)})

				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.Sticky,
					BonusType.Bouncy);
			LevelMetadata.TotalEggs = eggCount;
		}

		public override int CalculateStars ()
		{
			return CalculateStars (6, 9, 12);
		}
	}
}
