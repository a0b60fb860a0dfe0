/*
 * Defines a level with white eggs, a white target on the left and a black target of scale 2 on the
 * right. It offers MoonGravity and SuperGravity as custom bonuses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_3 : Level
	{
		public Level1_3(string name)
			: base(new LevelMetadata(name, false, "Don't let the eggs fall into the black spiderweb!"))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The two Eggs calls take identical arguments, five white eggs each with the same two
			// values. Each call still gets totalEggs by ref.
			new LevelBuilder(parent)
                .Eggs(Color.white, 5, 3, 0f, ref totalEggs)
                .Eggs(Color.white, 5, 3, 0f, ref totalEggs)
				.Target(
					new Vector3(-10.0f, -21.5f, 0.0f),
					Quaternion.Euler(0, 0, 330),
                    new Vector3(1.75f, 1.75f),
					Color.white
				)
				.Target(
					new Vector3(10.0f, -21.5f, 0.0f),
					Quaternion.Euler(0, 0, 30),
					new Vector3(2.0f, 2.0f),
					Color.black
				)
				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.SuperGravity
				);

			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 5, 7 and 9, to the base overload.
			return this.CalculateStars(5, 7, 9);
		}
	}
}
