/*
 * Defines a level with four white Eggs calls, one white target on the left and one wind. It offers
 * Sticky and SuperGravity as custom bonuses. The chain is split in two: eggs and target are added
 * first, then wind and bonus are added through the saved builder.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_9 : Level
	{
		public Level1_9(string name)
			: base(new LevelMetadata(name, false, "Tap and hold anywhere to activate Super Power"))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The four Eggs calls pair up: 2 eggs, then 5, then 2, then 5. Their last values
			// before the ref are 0, 3, 13 and 16. All four share the same totalEggs by ref.
			var builder = new LevelBuilder(parent)
				.Eggs(Color.white, 2, 0, 0, ref totalEggs)
				.Eggs(Color.white, 5, 2, 3, ref totalEggs)
				.Eggs(Color.white, 2, 0, 13, ref totalEggs)
				.Eggs(Color.white, 5, 2, 16, ref totalEggs)
				.Target(
					new Vector3(-10.0f, -21.5f, 0.0f),
					Quaternion.Euler(0, 0, 330),
                    new Vector3(1.75f, 1.75f),
					Color.white
				);

			// Continues from the builder value the first chain returned. The wind is turned 330
			// degrees and given delay 3 by name.
			builder
				.Wind(
					new Vector3(-2.6f, -9f),
					Quaternion.Euler(0, 0, 330),
					new Vector3(7.5f, 20),
					4.0f, 2.0f,
					delay: 3
				)
				.Bonus(
					BonusGroup.Custom,
					BonusType.Sticky,
					BonusType.SuperGravity
				);

			// Runs after both halves of the chain, so every Eggs call has already had totalEggs by
			// ref.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 7, 10 and 13, to the base overload.
			return this.CalculateStars(7, 10, 13);
		}
	}
}
