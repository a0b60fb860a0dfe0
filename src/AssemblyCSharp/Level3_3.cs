/*
 * Builds a two-color level of white and green eggs with four tilted moss pieces and three targets
 * along y = -23: black at x = 0, white at x = 10 tilted 30 degrees, and green at x = -10 tilted
 * -30 degrees.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_3 : Level
	{
		public Level3_3 (string name): base(new LevelMetadata(name, false, string.Empty))
		{
		}
		
		public override void  CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			
			int eggsCount = 0;
			
			LevelBuilder lb = new LevelBuilder(parent);
			// Both Eggs calls share 7 as the third argument, and the green call's fourth argument,
			// 3.5, is half of it. Unlike in Level3_2, the lower moss pair sits at x = 12 and -12
			// with its tilts swapped.
			lb.Eggs(Color.white, 10, 7, 0, ref eggsCount).Eggs(Color.green, 10, 7, 3.5f, ref eggsCount)
			  .Moss(new Vector3(3.6f, 5), Quaternion.Euler(0, 0, 70), new Vector3(0.5f, 2))
			  .Moss(new Vector3(-3.5f, 5, 0), Quaternion.Euler(0, 0, -70), new Vector3(0.5f, 2))
			  .Moss(new Vector3(12, -15, 0), Quaternion.Euler(0, 0, -60), new Vector3(0.5f, 2))
			  .Moss(new Vector3(-12, -15, 0), Quaternion.Euler(0, 0, 60), new Vector3(0.5f, 2))
			  .Target(new Vector3(0, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1.75f, 1.75f), Color.black)
			  .Target(new Vector3(10f, -23f), Quaternion.Euler(0, 0, 30f), new Vector3(1.75f, 1.75f), Color.white)
			  .Target(new Vector3(-10f, -23f), Quaternion.Euler(0, 0, -30f), new Vector3(1.75f, 1.75f), Color.green);
					
			lb.Bonus(BonusGroup.Custom, BonusType.MoonGravity, BonusType.Freeze, BonusType.Sticky);
			LevelMetadata.TotalEggs = eggsCount;
		}
		
		public override int CalculateStars ()
		{
			return CalculateStars(8, 13, 18);
		}
	}
}
