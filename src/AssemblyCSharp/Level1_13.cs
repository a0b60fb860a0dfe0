/*
 * Defines a level with the same mirrored two-wind, two-target layout as the yellow-egg level, but
 * with blue and white eggs. The winds are weaker here: 3.0 and 1.5 in place of 5.0 and 2.0. It
 * offers four custom bonuses: both gravity changes, Sticky and Bouncy.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_13 : Level
	{
		public Level1_13(string name)
			: base(new LevelMetadata(name, false, "Bounce eggs above the winds, to buy more time."))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// Both Eggs calls pass the same trailing value of 0, unlike the mirrored level, where
			// the second call passes 3. Each egg colour has a matching target colour, white on the
			// left and blue on the right.
			new LevelBuilder(parent)
				.Eggs(Color.blue, 10, 3, 0, ref totalEggs)
				.Eggs(Color.white, 10, 3, 0, ref totalEggs)
				.Wind(
					new Vector3(0.0f, 4.0f),
					Quaternion.Euler(0.0f, 0.0f, -90.0f),
					new Vector3(7.5f, 30.0f),
					3.0f, 1.5f
				)
				.Wind(
					new Vector3(0.0f, -4.0f),
					Quaternion.Euler(0.0f, 0.0f, 90.0f),
					new Vector3(7.5f, 30.0f),
					3.0f, 1.5f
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
					Color.blue
				)
				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.SuperGravity,
					BonusType.Sticky,
					BonusType.Bouncy
				);

			// Must follow the chain, since totalEggs is only final once every Eggs call has had it
			// by ref.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 11, 15 and 18, to the base overload.
			return this.CalculateStars(11, 15, 18);
		}
	}
}
