/*
 * Builds a level of white eggs with a fixed white target at (-7, -23) and a black target that
 * moves between x = 10 and x = -10, with ReduceTraps as the only bonus.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_15 : Level
	{
		public Level3_15 (string name): base(new LevelMetadata(name, false, "Catch at least 30 eggs to clear this stage"))
		{
		}
		
		public override void  CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			
			int eggsCount = 0;
			
			LevelBuilder lb = new LevelBuilder(parent);
			lb.Eggs(Color.white, 60, 1, 0, ref eggsCount).Target(new Vector3(-7f, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1.75f, 1.75f), Color.white)
					.Target(new Vector3(10, 0, 0), Quaternion.Euler(0, 0, 0), new Vector3(1.75f, 1.75f), Color.black).AddAnimation(5f, true).AddMovement(new Vector3[] {new Vector3(10, 0, 0), new Vector3(-10, 0, 0)});
					
			lb.Bonus(BonusGroup.Custom, BonusType.ReduceTraps);
			LevelMetadata.TotalEggs = eggsCount;
		}
		
		public override int CalculateStars ()
		{
			// The first value, 30, matches the 30 eggs named in the level's description.
			return CalculateStars(30, 45, 55);
		}
	}
}
