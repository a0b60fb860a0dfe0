/*
 * Defines a level with ten white eggs and one white target that animates along three points with
 * three matching rotations. It offers MoonGravity, SuperGravity and Freeze as custom bonuses.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	internal class Level1_8 : Level
	{
		public Level1_8(string name)
			: base(new LevelMetadata(name, false, "Use the super-power to slow the fall of eggs."))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The target's path runs (-10, -16.5) to (0, -23) to (10, -16.5), and its z rotation
			// runs -30 to 0 to 30. The first point and first angle equal the target's starting
			// position and rotation.
			new LevelBuilder(parent)
				.Eggs(Color.white, 10, 3.0f, 0, ref totalEggs)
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
					BonusType.SuperGravity,
					BonusType.Freeze
				);

			// Must follow the chain, since totalEggs is set only through the by-ref Eggs call.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 4, 6 and 8, to the base overload.
			return this.CalculateStars(4, 6, 8);
		}
	}
}
