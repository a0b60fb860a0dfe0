/*
 * Builds a two-color level around the tall center moss of Level3_7. A white target starts at x =
 * -10 and a blue one at x = 10, and each moves toward the other's start on the same
 * AddAnimation(4f, true).
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_9 : Level
	{
		public Level3_9 (string name): base(new LevelMetadata(name, false, "Use Super Power to slow the fall of eggs."))
		{
		}
		
		public override void  CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			
			int eggsCount = 0;
			
			LevelBuilder lb =  new LevelBuilder(parent);
			// The blue group's fourth argument, 2.5, is half the shared third argument, 5.
			lb.Eggs(Color.white, 15, 5, 0, ref eggsCount).Eggs(Color.blue, 15, 5, 2.5f, ref eggsCount)
			  .Moss(new Vector3(0, -9), Quaternion.Euler(0, 0, 0), new Vector3(0.5f, 6))
			  .Target(new Vector3(-10f, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1.5f, 1.5f), Color.white).AddAnimation(4f, true).AddMovement(new Vector3[]{new Vector3(-10, -23), new Vector3(10f, -23) })
			  .Target(new Vector3(10f, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1.5f, 1.5f), Color.blue).AddAnimation(4f, true).AddMovement(new Vector3[]{new Vector3(10, -23), new Vector3(-10f, -23) });
			
			lb.Bonus(BonusGroup.Custom, BonusType.MoonGravity, BonusType.SuperGravity, BonusType.ReverseGravity);
			LevelMetadata.TotalEggs = eggsCount;
		}
		
		public override int CalculateStars ()
		{
			return CalculateStars(15, 20, 25);
		}
	}
}
