/*
 * Sets up level 1-10: fifteen white eggs fall past a still moss block and through a wind area
 * toward a tilted target, with a power-up limited to two types.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	class Level1_10 : Level
	{
		public Level1_10(string name) : base(new LevelMetadata(name, false, string.Empty)) { }

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			int total = 0;
			// Eggs with count 15, interval 2.5 and delay 0 schedules drops at 0, 2.5, … 35
			// seconds; Wind gets no delay argument, so it blows steadily.
			new LevelBuilder(parent)
				.Eggs(Color.white, 15, 2.5f, 0, ref total)
				.Moss(new Vector3(10f, 0), Quaternion.identity, new Vector3(0.5f, 2f))
				.Wind(new Vector3(0, 0), Quaternion.Euler(0F, 0.0F, -90F), new Vector3(7.5f, 30f), 5f, 2f)
                .Target(new Vector3(-10f, -21.5f), Quaternion.Euler(0f,0f,330f), new Vector3(1.75f, 1.75f), Color.white)
				.Bonus(BonusGroup.Custom, new BonusType[] { BonusType.Bouncy, BonusType.SuperGravity });
			// The count from Eggs is stored so the star thresholds below compare against the
			// real egg total.
			this.LevelMetadata.TotalEggs = total;
		}

		public override int CalculateStars()
		{
			// Hands the base overload three rising egg counts.
			return CalculateStars(8, 11, 14);
		}
	}
}
