/*
 * Defines a level with five white eggs and one white target of scale 2 at (0, -23). It has no
 * winds, no moss and no bonus set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_2 : Level
	{
		public Level1_2(string name)
			: base(new LevelMetadata(name, false, "Webs decay over time, and disappear once you spawn a new one."))
		{		
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			new LevelBuilder(parent)
				.Eggs(Color.white, 5, 3.0f, 0, ref totalEggs)
				.Target(
					new Vector3(0.0f, -23f, 0.0f),
					Quaternion.identity,
                    new Vector3(2.0f, 2.0f),
					Color.white
				);

			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 2, 3 and 4, to the base overload.
			return this.CalculateStars(2, 3, 4);
		}
	}
}
