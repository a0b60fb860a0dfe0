/*
 * Defines a level with 20 white eggs and three targets, each sliding horizontally between x = -10
 * and x = 10. A white target moves at y = -23, and two black targets move at y = 0 and y = -10. It
 * offers ReduceTraps and SuperGravity as custom bonuses. The hint text is empty.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    internal class Level2_12 : Level
	{
		public Level2_12(string name)
			: base(new LevelMetadata(name, false, string.Empty))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// The white target and the black one at y = 0 both move from x = -10 to 10. The black
			// one at y = -10 moves from 10 to -10, the opposite way. Each AddMovement starts at
			// its target's starting position, and all three use AddAnimation(5).
			new LevelBuilder(parent)
				.Eggs(Color.white, 20, 3.0f, 0, ref totalEggs)
				.Target(
					new Vector3(-10.0f, -23f, 0.0f), // Target's initial position is set to the left end
					Quaternion.Euler(0, 0, 0),
					new Vector3(1.75f, 1.75f),
					Color.white
				)
					.AddAnimation(5)
					.AddMovement(
						 new Vector3(-10f, -23f, 0),
						 new Vector3(10f, -23f, 0))
				
				.Target(
					new Vector3(-10.0f, 0f, 0.0f), // Target's initial position is set to the left end
					Quaternion.Euler(0, 0, 0),
					new Vector3(1.75f, 1.75f),
					Color.black
				)
					.AddAnimation(5)
					.AddMovement(
						new Vector3(-10f, 0f, 0),
						new Vector3(10f, 0f, 0))   

				.Target(
					new Vector3(10f, -10.0f, 0.0f), // Target's initial position is set to the right end
					Quaternion.Euler(0, 0, 0),
					new Vector3(1.75f, 1.75f),
					Color.black
				)
					.AddAnimation(5)
					.AddMovement(
						new Vector3(10f, -10f, 0),
						new Vector3(-10f, -10f, 0))
				
				.Bonus(
					BonusGroup.Custom,
					BonusType.ReduceTraps,
					BonusType.SuperGravity
				);

			// Must stay after the chain, since totalEggs gets its value through the by-ref Eggs
			// call.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 10, 13 and 16, to the base overload.
			return this.CalculateStars(10, 13, 16);
		}
	}
}
