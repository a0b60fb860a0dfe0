/*
 * Defines a level with blue and yellow eggs and three moving targets. A black target moves between
 * (0, -15) and (0, 0). A yellow target and a blue target move along y = -21.5 in opposite
 * directions. It offers ReduceTraps and MoonGravity as custom bonuses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level1_14 : Level
	{
		public Level1_14(string name)
			: base(new LevelMetadata(name, false, "Get higher score by catching eggs quickly."))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			var totalEggs = 0;

			// Each target gets AddAnimation(5) followed by AddMovement. The yellow target goes
			// from (-10, -21.5) to (10, -21.5) and the blue one from (10, -21.5) to (-10, -21.5).
			// Each movement's first point equals the position that target's Target call starts it
			// at.
			new LevelBuilder(parent)
				.Eggs(Color.blue, 15, 5.0f, 0, ref totalEggs)
				.Eggs(Color.yellow, 15, 5.0f, 2.5f, ref totalEggs)
				.Target(
					new Vector3(0.0f, -15.0f, 0.0f),
					Quaternion.identity,
					new Vector3(1.5f, 1.5f),
					Color.black
				)
					.AddAnimation(5)
					.AddMovement(new Vector3(0, -15.0f), new Vector3(0, 0.0f))
				.Target(
					new Vector3(-10.0f, -21.5f, 0.0f),
					Quaternion.identity,
					new Vector3(1.75f, 1.75f),
					Color.yellow
				)
					.AddAnimation(5)
					.AddMovement(new Vector3(-10, -21.5f), new Vector3(10, -21.5f))
				.Target(
					new Vector3(10.0f, -21.5f, 0.0f),
					Quaternion.identity,
					new Vector3(1.75f, 1.75f),
					Color.blue
				)
					.AddAnimation(5)
					.AddMovement(new Vector3(10, -21.5f), new Vector3(-10, -21.5f))
				.Bonus(
					BonusGroup.Custom,
					BonusType.ReduceTraps,
					BonusType.MoonGravity
				);

			// Stores the value left in totalEggs by the two by-ref Eggs calls.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Passes three ascending thresholds, 15, 22 and 27, to the base overload.
			return this.CalculateStars(15, 22, 27);
		}
	}
}
