/*
 * Defines a level with 15 white eggs and two Moss pieces at y = 5. A white target sits at (0, 2),
 * turned 180 degrees, and MoonGravity and Bouncy are offered as custom bonuses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    internal class Level2_13 : Level
	{
		public Level2_13(string name)
			: base(new LevelMetadata(name, false, "Tap and hold anywhere to activate Super Power"))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The Moss pieces repeat the x offsets and angles of the earlier branch levels, raised
			// from y = 0 to y = 5. The single target is the only one in these levels turned 180
			// degrees.
			new LevelBuilder(parent)
				.Eggs(Color.white, 15, 2.5f, 0, ref totalEggs)
				.Moss(
					new Vector3(3.6f, 5f, 0f),
					Quaternion.Euler(0.0f, 0.0f, 70.0f),
					new Vector3(0.5f, 2.0f)
				)
				.Moss(
					new Vector3(-3.5f, 5f, 0f),
					Quaternion.Euler(0.0f, 0.0f, -70.0f),
					new Vector3(0.5f, 2.0f)
				)
				.Target(
					new Vector3(0f, 2f, 0f),
					Quaternion.Euler(0, 0, 180),
                    new Vector3(1.75f, 1.75f),
					Color.white
				)
				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.Bouncy
				);

			// Stores the value the by-ref Eggs call leaves in totalEggs.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 8, 11 and 14, to the base overload.
			return this.CalculateStars(8, 11, 14);
		}
	}
}
