/*
 * Defines a level with blue and yellow eggs, a black target that moves between (0, -15) and (0,
 * 0), and fixed yellow and blue targets. It also offers a custom bonus set holding ReduceTraps.
 * CreateScene builds the scene and CalculateStars scores the run.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_11 : Level
	{
		public Level1_11(string name)
			: base(new LevelMetadata(name, false, "The black Powerup temporarily reduces the size of the black spiderwebs."))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// totalEggs is passed by ref to both Eggs calls and then copied into
			// LevelMetadata.TotalEggs, so that assignment has to stay after this chain.
			new LevelBuilder(parent)
				.Eggs(Color.blue, 15, 4.0f, 0, ref totalEggs)
				.Eggs(Color.yellow, 15, 4.0f, 2, ref totalEggs)
				.Target(
					new Vector3(0.0f, -15.0f, 0.0f),
					Quaternion.identity,
					new Vector3(1.5f, 1.5f),
					Color.black
				)
					.AddAnimation(4)
					.AddMovement(new Vector3(0, -15.0f), new Vector3(0, 0.0f))
				.Target(
					new Vector3(-10.0f, -10.0f),
					Quaternion.identity,
					new Vector3(1.75f, 1.75f),
					Color.yellow
				)
				.Target(
					new Vector3(10.0f, -23.0f),
					Quaternion.identity,
					new Vector3(1.75f, 1.75f),
					Color.blue
				)
				.Bonus(
					BonusGroup.Custom,
					BonusType.ReduceTraps
				);

			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 15, 22 and 27, to the base overload.
			return this.CalculateStars(15, 22, 27);
		}
	}
}
