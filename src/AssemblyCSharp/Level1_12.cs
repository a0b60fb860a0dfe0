/*
 * Defines a level with white and yellow eggs, two opposed winds and two angled targets, one white
 * and one yellow. It offers Sticky and Bouncy as a custom bonus set. The egg total collected
 * through the builder is stored in LevelMetadata before stars are computed.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_12 : Level
	{
		public Level1_12(string name)
			: base(new LevelMetadata(name, false, "New eggs will not fall as long as the Super Power is active."))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The two winds mirror each other: one sits at y = 4 turned -90 degrees and the other
			// at y = -4 turned 90 degrees, with the same size and trailing values. The targets
			// mirror each other at x = -10 and x = 10, turned 330 and 30 degrees.
			new LevelBuilder(parent)
				.Eggs(Color.white, 10, 6.0f, 0, ref totalEggs)
				.Eggs(Color.yellow, 10, 6.0f, 3, ref totalEggs)
				.Wind(
					new Vector3(0.0f, 4.0f),
					Quaternion.Euler(0.0f, 0.0f, -90.0f),
					new Vector3(7.5f, 30.0f),
					5.0f, 2.0f
				)
				.Wind(
					new Vector3(0.0f, -4.0f),
					Quaternion.Euler(0.0f, 0.0f, 90.0f),
					new Vector3(7.5f, 30.0f),
					5.0f, 2.0f
				)
				.Target(
					new Vector3(-10.0f, -21.5f, 0.0f),
					Quaternion.Euler(0, 0, 330),
					new Vector3(1.75f, 1.75f),
					Color.white
				)
				.Target(
					new Vector3(10.0f, -21.5f, 0.0f),
					Quaternion.Euler(0.0f, 0.0f, 30f),
					new Vector3(1.75f, 1.75f),
					Color.yellow
				)
				.Bonus(
					BonusGroup.Custom,
					BonusType.Sticky,
					BonusType.Bouncy
				);

			// Reads totalEggs only after every Eggs call in the chain has had it by ref.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 11, 15 and 18, to the base overload.
			return this.CalculateStars(11, 15, 18);
		}
	}
}
