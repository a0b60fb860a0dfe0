/*
 * Defines a level with ten white eggs, one wind at the origin turned -90 degrees and one white
 * target on the left. It has no bonus set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class Level1_4 : Level
	{
		public Level1_4(string name)
            : base(new LevelMetadata(name, false, "Strong wind can throw eggs off course"))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The wind's trailing values are 3.0 and 1.0, lower than in the levels that use two
			// winds.
			new LevelBuilder(parent)
                 .Eggs(Color.white, 10, 3.0f, 0.0f, ref totalEggs)
				.Wind(
					new Vector3(0.0f, 0.0f),
					Quaternion.Euler(0.0f, 0.0f, -90.0f),
					new Vector3(7.5f, 30.0f),
					3.0f, 1.0f
				)
				.Target(
					new Vector3(-10.0f, -21.5f, 0.0f),
					Quaternion.Euler(0, 0, 330),
					new Vector3(1.75f, 1.75f),
					Color.white
				);

			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 4, 6 and 8, to the base overload.
			return this.CalculateStars(4, 6, 8);
		}
	}
}
