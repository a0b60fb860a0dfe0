/*
 * Defines a level with 15 white eggs, two Moss pieces tilted 70 and -70 degrees near the centre,
 * and a white target at (0, -23). It offers ReverseGravity, MoonGravity and Freeze as custom
 * bonuses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_7 : Level
	{
		public Level1_7(string name)
			: base(new LevelMetadata(name, false, "Watch out for branches! Eggs will break if they hit branches too fast."))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The Moss pieces are almost mirrored: x = 3.6 turned 70 degrees and x = -3.5 turned
			// -70 degrees, both with size (0.5, 2.0).
			new LevelBuilder(parent)
				.Eggs(Color.white, 15, 2.5f, 0, ref totalEggs)
				.Moss(
					new Vector3(3.6f, 0f, 0f),
					Quaternion.Euler(0.0f, 0.0f, 70.0f),
					new Vector3(0.5f, 2.0f)
				)
				.Moss(
					new Vector3(-3.5f, 0f, 0f),
					Quaternion.Euler(0.0f, 0.0f, -70.0f),
					new Vector3(0.5f, 2.0f)
				)
				.Target(
					new Vector3(0.0f, -23f, 0.0f),
					Quaternion.Euler(0, 0, 0),
                    new Vector3(1.75f, 1.75f),
					Color.white
				)
				.Bonus(
					BonusGroup.Custom,
					BonusType.ReverseGravity,
					BonusType.MoonGravity,
					BonusType.Freeze
				);

			// Stores the total that the by-ref Eggs call leaves in totalEggs.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 8, 11 and 14, to the base overload.
			return this.CalculateStars(8, 11, 14);
		}
	}
}
