/*
 * Defines a level with ten white eggs and two opposed winds. The winds sit at y = 7.5 and y =
 * -7.5, turned -90 and 90 degrees. One white target of scale 1.5 stands on the right, and Bouncy
 * and Sticky are offered as custom bonuses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_6 : Level
	{
		public Level1_6(string name)
			: base(new LevelMetadata(name, false, "Tap on Powerups to activate them."))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The winds share size (7.5, 30) and the trailing values 3.5 and 1.5. The only fixed
			// target is at x = 10, turned 30 degrees.
			new LevelBuilder(parent)
				.Eggs(Color.white, 10, 3.0f, 0, ref totalEggs)
				.Wind(
					new Vector3(0.0f, 7.5f),
					Quaternion.Euler(0.0f, 0.0f, -90.0f),
					new Vector3(7.5f, 30.0f),
					3.5f, 1.5f
				)
				.Wind(
					new Vector3(0.0f, -7.5f),
					Quaternion.Euler(0.0f, 0.0f, 90.0f),
					new Vector3(7.5f, 30.0f),
					3.5f, 1.5f
				)
				.Target(
					new Vector3(10.0f, -21.5f, 0.0f),
					Quaternion.Euler(0.0f, 0.0f, 30f),
					new Vector3(1.5f, 1.5f),
					Color.white
				)
				.Bonus(
					BonusGroup.Custom,
					BonusType.Bouncy,
					BonusType.Sticky
				);

			// Must come after the chain, since totalEggs gets its value only through the by-ref
			// Eggs call.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 5, 7 and 9, to the base overload.
			return this.CalculateStars(5, 7, 9);
		}
	}
}
