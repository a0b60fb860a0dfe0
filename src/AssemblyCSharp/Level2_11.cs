using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// White and green webs move along mirrored arch paths over an upward wind near the bottom,
	/// with each tilt following its path.
	/// </summary>
	internal class Level2_11 : Level
	{
		public Level2_11(string name)
			: base(new LevelMetadata(name, false, string.Empty))
		{
		}

		public override void CreateScene(Transform parent)
		{
			base.CreateScene(parent);
			// 10 + 10 = 20 eggs across the two ref calls.
			var totalEggs = 0;

			new LevelBuilder(parent)
				.Eggs(Color.white, 10, 6, 0, ref totalEggs)
				.Eggs(Color.green, 10, 6, 3, ref totalEggs)
				.Wind(
					new Vector3(0.0f, -12.0f),
					Quaternion.identity,
					new Vector3(6.0f, 12.0f),
					3.0f, 1.0f
				)
				.Target(
					new Vector3(-10.0f, -16.5f, 0.0f), // Target's initial position is set to the left end
					Quaternion.Euler(0, 0, -30), // Target is inclined from left to right by 30 degree
					new Vector3(1.75f, 1.75f),
					Color.white
				)
					.AddAnimation(10)
					.AddMovement(
						new Vector3(-10f, -25f, 0),
						new Vector3(0f, -15f, 0),
						new Vector3(10f, -25f, 0))
					.AddRotation(
						new Vector3(0f, 0f, 30f), // 30 degree angle
						new Vector3(0f, 0f, 0f),
						new Vector3(0f, 0f, -30))

                .Target(
					new Vector3(-10.0f, -16.5f, 0.0f), // Target's initial position is set to the left end
					Quaternion.Euler(0, 0, -30), // Target is inclined from left to right by 30 degree
					new Vector3(1.75f, 1.75f),
					Color.green
				)
					.AddAnimation(10)
					.AddMovement(
						new Vector3(10f, -25f, 0),
						new Vector3(0f, -15f, 0),
						new Vector3(-10f, -25f, 0))
					.AddRotation(
						new Vector3(0f, 0f, -30), // 30 degree angle
						new Vector3(0f, 0f, 0),
					    new Vector3(0f, 0f, 30))
				.Bonus(
                    BonusGroup.Custom,
					BonusType.ReverseGravity,
					BonusType.SuperGravity
				);

			// Set after both waves are declared.
			LevelMetadata.TotalEggs = totalEggs;
		}

		public override int CalculateStars()
		{
			// Thresholds of 11, 16 and 18 out of 20.
			return this.CalculateStars(11, 16, 18);
		}
	}
}
