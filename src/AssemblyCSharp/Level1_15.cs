/*
 * Defines a level with a single Eggs call of 60 white eggs and one white target at (0, -21.5). It
 * has no bonus set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_15 : Level
	{
		public Level1_15(string name)
			: base(new LevelMetadata(name, false, "Catch at least 30 eggs to clear this stage"))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			new LevelBuilder(parent)
				.Eggs(Color.white, 60, 1.0f, 0, ref totalEggs)
				.Target(
					new Vector3(0.0f, -21.5f, 0.0f),
					Quaternion.Euler(0, 0, 0),
					new Vector3(1.75f, 1.75f),
					Color.white
				);

			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes thresholds 30, 45 and 55; the first, 30, matches the count named in the
			// level's hint text.
			return this.CalculateStars(30, 45, 55);
		}
	}
}
