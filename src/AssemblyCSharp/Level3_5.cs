/*
 * Builds a level of white eggs with a mirrored moss layout over a smaller 1.5-scale white target
 * at (0, -23). Each side has a 45-degree piece at x = ±6.4 and a longer upright piece at x = ±9.1,
 * and the bonuses are Sticky and Bouncy.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_5 : Level
	{
		public Level3_5 (string name): base(new LevelMetadata(name, false, string.Empty))
		{
		}
		
		public override void  CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			
			int eggsCount = 0;
			
			LevelBuilder lb =  new LevelBuilder(parent);
			lb.Eggs(Color.white, 20, 2, 0, ref eggsCount)
			  .Moss(new Vector3(6.4f, -2.8f), Quaternion.Euler(0, 0, 45), new Vector3(0.5f, 2))
			  .Moss(new Vector3(9.1f, -15.3f), Quaternion.Euler(0, 0, 0), new Vector3(0.5f, 5))
			  .Moss(new Vector3(-6.4f, -2.8f), Quaternion.Euler(0, 0, -45), new Vector3(0.5f, 2))
			  .Moss(new Vector3(-9.1f, -15.3f), Quaternion.Euler(0, 0, 0), new Vector3(0.5f, 5))
			  .Target(new Vector3(0, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1.5f, 1.5f), Color.white);
			
			lb.Bonus(BonusGroup.Custom, BonusType.Sticky, BonusType.Bouncy);
			LevelMetadata.TotalEggs = eggsCount;
		}
		
		public override int CalculateStars ()
		{
			return CalculateStars(10, 14, 18);
		}
	}
}
