/*
 * Builds a level of white eggs that fall past two pairs of tilted moss, one pair near y = 5 and
 * one at y = -15, onto a single white target at (0, -23), with MoonGravity and Sticky bonuses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_2 : Level
	{
		public Level3_2 (string name): base(new LevelMetadata(name, false, string.Empty))
		{
		}
		
		public override void  CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			
			int eggsCount = 0;
			
			LevelBuilder lb = new LevelBuilder(parent);
			lb.Eggs(Color.white, 15, 3, 0, ref eggsCount)
			  .Moss(new Vector3(3.6f, 5), Quaternion.Euler(0, 0, 70), new Vector3(0.5f, 2))
			  .Moss(new Vector3(-3.5f, 5, 0), Quaternion.Euler(0, 0, -70), new Vector3(0.5f, 2))
			  .Moss(new Vector3(8, -15, 0), Quaternion.Euler(0, 0, 60), new Vector3(0.5f, 2))
			  .Moss(new Vector3(-8, -15, 0), Quaternion.Euler(0, 0, -60), new Vector3(0.5f, 2))
			  .Target(new Vector3(0, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1.75f, 1.75f), Color.white);
					
			lb.Bonus(BonusGroup.Custom, BonusType.MoonGravity, BonusType.Sticky);
			// This is set after the chain so it holds the count that the Eggs call left in
			// eggsCount through ref.
			LevelMetadata.TotalEggs = eggsCount;
		}
		
		public override int CalculateStars ()
		{
			return CalculateStars(8, 11, 14);
		}
	}
}
