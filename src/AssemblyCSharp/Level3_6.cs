/*
 * Builds a one-sided level of white eggs with moss on the right only, a 45-degree piece at (5,
 * -1.43) and an upright one at (9.1, -11.3). The white target is shifted to x = 3.5, and the
 * bonuses are Sticky and Bouncy.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_6 : Level
	{
		public Level3_6 (string name): base(new LevelMetadata(name, false, string.Empty))
		{
		}
		
		public override void  CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			
			int eggsCount = 0;
			
			LevelBuilder lb =  new LevelBuilder(parent);
			lb.Eggs(Color.white, 20, 2.5f, 0, ref eggsCount)
			  .Moss(new Vector3(5, -1.43f), Quaternion.Euler(0, 0, 45), new Vector3(0.5f, 3))
			  .Moss(new Vector3(9.1f, -11.3f), Quaternion.Euler(0, 0, 0), new Vector3(0.5f, 3))
			  .Target(new Vector3(3.5f, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1.75f, 1.75f), Color.white);
			
			lb.Bonus(BonusGroup.Custom, BonusType.Sticky, BonusType.Bouncy);
			LevelMetadata.TotalEggs = eggsCount;
		}
		
		public override int CalculateStars ()
		{
			return CalculateStars(10, 14, 18);
		}
	}
}
