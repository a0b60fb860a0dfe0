using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Two webs travel mirrored arch paths between -30 and -15 in height: the white one starts at
	/// the left, the black one at the right.
	/// </summary>
	internal class Level2_10 : Level
	{
		public Level2_10(string name)
			: base(new LevelMetadata(name, false, string.Empty))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			// One wave of 20 eggs.
			var totalEggs = 0;

			new LevelBuilder(parent)
				.Eggs(Color.white, 20, 3.0f, 0, ref totalEggs)
				.Target(
					new Vector3(-10, -30.0f, 0.0f), // Target's initial position is set to the left end
					Quaternion.Euler(0, 0, -30), // Target is inclined from left to right by 30 degree
                    new Vector3(1.75f, 1.75f),
					Color.white
				)
					.AddAnimation(5f)
					.AddMovement(
						new Vector3(-10f, -30f, 0),
						new Vector3(0f, -15f, 0),
						new Vector3(10f, -30f, 0))
					.AddRotation(
						new Vector3(0f, 0f, -30f), // 30 degree angle
						new Vector3(0f, 0f, 0f),
						new Vector3(0f, 0f, 30))

				.Target(
					new Vector3(10f, -30.0f, 0.0f), // Target's initial position is set to the right end
					Quaternion.Euler(0, 0, 30), // Target is inclined from right to left by 30 degree
				    new Vector3(1.75f, 1.75f),
					Color.black
				)
					.AddAnimation(5f)
					.AddMovement(
						new Vector3(10f, -30f, 0),
						new Vector3(0f, -15f, 0),
						new Vector3(-10f, -30f, 0))
					.AddRotation(
						new Vector3(0f, 0f, 30), // 30 degree angle
						new Vector3(0f, 0f, 0),
					    new Vector3(0f, 0f, -30))
				.Bonus(
					BonusGroup.Custom,
					BonusType.MoonGravity,
					BonusType.ReverseGravity,
					BonusType.Freeze
				);

			// Covers all 20 eggs.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Thresholds of 11, 14 and 16 out of 20.
			return this.CalculateStars(11, 14, 16);
		}
	}
}
