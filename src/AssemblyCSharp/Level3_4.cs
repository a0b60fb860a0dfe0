/*
 * Builds a level of white eggs with three animated moss pieces over a white target at (0, -21.5).
 * Two pieces slide along y = 5, one from x = -7 to 0 and one from 0 to 7, and a longer piece at y
 * = -10 swings between 90 and -90 degrees.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	internal class Level3_4 : Level
	{
		public Level3_4 (string name): base(new LevelMetadata(name, false, string.Empty))
		{
		}
		
		public override void  CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			
			int eggsCount = 0;
			
			LevelBuilder lb =  new LevelBuilder(parent);
			lb.Eggs(Color.white, 20, 3, 0, ref eggsCount)
			  .Moss(new Vector3(-7, 5), Quaternion.Euler(0, 0, -70), new Vector3(0.5f, 2)).AddAnimation(4f, true).AddMovement(new Vector3[]{new Vector3(-7, 5), new Vector3(0, 5)})
			  .Moss(new Vector3(0, 5), Quaternion.Euler(0, 0, 70), new Vector3(0.5f, 2)).AddAnimation(4f, true).AddMovement(new Vector3[]{new Vector3(0, 5), new Vector3(7, 5)})
			  .Moss(new Vector3(0, -10f), Quaternion.Euler(0, 0, 90), new Vector3(0.5f, 3)).AddAnimation(5f, true).AddRotation(new Vector3[]{new Vector3(0, 0, 90), new Vector3(0, 0, -90)})
			  .Target(new Vector3(0, -21.5f), Quaternion.Euler(0, 0, 0), new Vector3(1.75f, 1.75f), Color.white);
			
			lb.Bonus(BonusGroup.Custom, BonusType.MoonGravity, BonusType.Sticky);
			LevelMetadata.TotalEggs = eggsCount;
		}
		
		public override int CalculateStars ()
		{
			return CalculateStars(10, 15, 18);
		}
	}
}
