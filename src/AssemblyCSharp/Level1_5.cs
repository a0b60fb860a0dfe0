/*
 * Defines a level with blue and yellow eggs and two mirrored targets whose colours match the eggs:
 * blue at x = -10 and yellow at x = 10. It has no bonus set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class Level1_5 : Level
	{
		public Level1_5(string name)
			: base(new LevelMetadata(name, false, "Eggs should be caught in spiderwebs of the same color"))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The two Eggs calls differ only in colour and in the last value before the ref, 0.0
			// for blue and 3 for yellow.
			new LevelBuilder(parent)
				.Eggs(Color.blue, 5, 6, 0.0f, ref totalEggs)
				.Eggs(Color.yellow, 5, 6, 3, ref totalEggs)
				.Target(
					new Vector3(-10.0f, -21.5f, 0.0f),
					Quaternion.Euler(0, 0, 330),
                    new Vector3(1.75f, 1.75f),
					Color.blue
				)
				.Target(
					new Vector3(10.0f, -21.5f, 0.0f),
					Quaternion.Euler(0, 0, 30),
                    new Vector3(1.75f, 1.75f),
					Color.yellow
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
