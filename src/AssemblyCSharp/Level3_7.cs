/*
 * Builds a level where a tall upright moss at x = 0 splits the field and a single white target
 * travels between x = -10 and x = 10 at y = -23. The bonuses are MoonGravity, SuperGravity and
 * ReverseGravity.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_7 : Level
	{
		public Level3_7 (string name): base(new LevelMetadata(name, false, string.Empty))
		{
		}
		
		public override void  CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			
			int eggsCount = 0;
			
			LevelBuilder lb =  new LevelBuilder(parent);
			lb.Eggs(Color.white, 30, 2, 0, ref eggsCount)
			  .Moss(new Vector3(0, -9), Quaternion.Euler(0, 0, 0), new Vector3(0.5f, 6))
			  .Target(new Vector3(-10f, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1.5f, 1.5f), Color.white).AddAnimation(3f, true).AddMovement(new Vector3[]{new Vector3(-10, -23), new Vector3(10f, -23) });
			
			lb.Bonus(BonusGroup.Custom, BonusType.MoonGravity, BonusType.SuperGravity, BonusType.ReverseGravity);
			LevelMetadata.TotalEggs = eggsCount;
		}
		
		public override int CalculateStars ()
		{
			return CalculateStars(15, 20, 25);
		}
	}
}
