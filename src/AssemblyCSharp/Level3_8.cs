/*
 * Builds a two-color level in which blue and yellow eggs fall through the same four-piece moss
 * layout as Level3_5. They land on small 1-scale targets at the far edges, blue at x = 12.3 and
 * yellow at x = -12.3.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_8 : Level
	{
		public Level3_8 (string name): base(new LevelMetadata(name, false, string.Empty))
		{
		}
		
		public override void  CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			
			int eggsCount = 0;
			
			LevelBuilder lb =  new LevelBuilder(parent);
			// The yellow group's fourth argument, 1.5, is half the shared third argument, 3.
			lb.Eggs(Color.blue, 15, 3, 0, ref eggsCount).Eggs(Color.yellow, 15, 3, 1.5f, ref eggsCount)
			  .Moss(new Vector3(6.4f, -2.8f), Quaternion.Euler(0, 0, 45), new Vector3(0.5f, 2))
			  .Moss(new Vector3(9.1f, -15.3f), Quaternion.Euler(0, 0, 0), new Vector3(0.5f, 5))
			  .Moss(new Vector3(-6.4f, -2.8f), Quaternion.Euler(0, 0, -45), new Vector3(0.5f, 2))
			  .Moss(new Vector3(-9.1f, -15.3f), Quaternion.Euler(0, 0, 0), new Vector3(0.5f, 5))
			  .Target(new Vector3(12.3f, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1, 1), Color.blue)
			  .Target(new Vector3(-12.3f, -23f), Quaternion.Euler(0, 0, 0), new Vector3(1, 1), Color.yellow);
			
			lb.Bonus(BonusGroup.Custom, BonusType.Sticky, BonusType.Bouncy);
			LevelMetadata.TotalEggs = eggsCount;
		}
		
		public override int CalculateStars ()
		{
			return CalculateStars(15, 20, 25);
		}
	}
}
