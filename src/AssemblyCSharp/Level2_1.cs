/*
 * Defines a level that combines two Moss pieces with a white target animating along three points
 * and three rotations. It has 20 white eggs and offers MoonGravity, ReverseGravity and Freeze as
 * custom bonuses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level2_1 : Level
	{
		public Level2_1(string name)
			: base(new LevelMetadata(name, false, "Use the super-power to slow the fall of eggs before they hit branches."))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The Moss pieces match the earlier branch level: x = 3.6 at 70 degrees and x = -3.5
			// at -70 degrees, both at y = 0. The target path runs (-10, -16.5) to (0, -23) to (10,
			// -16.5), with z rotation from -30 through 0 to 30.
			new LevelBuilder(parent)
				.Eggs(Color.white, 20, 3.0f, 0, ref totalEggs)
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
					new Vector3(-10, -16.5f, 0.0f),
					Quaternion.Euler(0, 0, -30),
                    new Vector3(1.75f, 1.75f),
					Color.white
				)
					.AddAnimation(5f)
					.AddMovement(
						 new Vector3(-10f, -16.5f, 0),
						 new Vector3(0f, -23f, 0),
						 new Vector3(10f, -16.5f, 0))
					.AddRotation(
						new Vector3(0, 0, -30), // 30 degree angle
						new Vector3(0, 0, 0),
						 new Vector3(0, 0, 30))
				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.ReverseGravity,
					BonusType.Freeze
				);

			// Stores the value that the single by-ref Eggs call leaves in totalEggs.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 10, 15 and 18, to the base overload.
			return this.CalculateStars(10, 15, 18);
		}
	}
}
