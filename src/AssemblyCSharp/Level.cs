using System;
using System.Collections;
using System.ComponentModel;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// A level builds its scene and rates its play. One play runs from CreateScene until
	/// GameControl.EndLevel calls Cleanup.
	/// </summary>
	public abstract class Level : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private LevelMetadata levelMetadata;
		private int stars;
		// Set by Cleanup, so neither the count, the skip button, Restart nor Quit ends a play twice.
		private bool ended;

		public Level(LevelMetadata metadata)
		{
			this.levelMetadata = metadata;
		}

		/// <summary>
		/// Replaced by LevelManager.Load with the saved metadata; World listens for the change.
		/// </summary>
		public LevelMetadata LevelMetadata
		{
			get { return levelMetadata; }
			set
			{
				levelMetadata = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("LevelMetadata"));
			}
		}

		/// <summary>
		/// Every level calls this first; its subscriptions last until Cleanup.
		/// </summary>
		public virtual void CreateScene(Transform parent)
		{
			// The tutorial can leave gravity at zero (IntroductionStep) or reversed.
			Physics2D.gravity = new Vector2(0, -9.81f);
			ended = false;
			LevelManager.EggSpawned += OnEggSpawned;
			LevelManager.EggHit += OnEggHandled;
			LevelManager.EggMissed += OnEggHandled;
			LevelMetadata.PropertyChanged += OnMetadataPropertyChanged;
		}

		public void Cleanup()
		{
			ended = true;
			LevelManager.EggSpawned -= OnEggSpawned;
			LevelManager.EggHit -= OnEggHandled;
			LevelManager.EggMissed -= OnEggHandled;
			LevelMetadata.PropertyChanged -= OnMetadataPropertyChanged;
			// What the play left scheduled must not reach the next one: its egg drops, power-ups and
			// the removal of its web.
			foreach (var group in new[] { "Egg", "ShowBonus", "Bonus", "RemoveWebs" })
				TimerBehavior.Instance.RemoveGroup(group);
		}

		private void OnEggSpawned(object sender, EventArgs e)
		{
			LevelMetadata.ActiveEggs++;
		}

		private void OnEggHandled(object sender, EventArgs e)
		{
			LevelMetadata.ActiveEggs--;
		}

		/// <summary>
		/// The play is over once every egg is caught or missed.
		/// </summary>
		private void OnMetadataPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentEggs" && LevelMetadata.HandledEggs >= LevelMetadata.TotalEggs && !LevelMetadata.Over)
			{
				LevelMetadata.Over = true;
				stars = CalculateStars();
				LevelManager.OnLevelCompleted(stars, LevelMetadata.CurrentScore);
				// On UIManager, so the HUD's skip button can stop the count with StopAllCoroutines.
				UIManager.Instance.StartCoroutine(CountSavedEggs(LevelMetadata.CaughtEggs));
			}
		}

		private IEnumerator CountSavedEggs(int caughtEggs)
		{
			// The message area is hidden after "Get Ready"; the count is written into it.
			HudBehavior.Instance.ShowOnScreenMessage("Level Cleared", string.Empty, true);
			for (int i = 0; i < caughtEggs; i++)
			{
				HudBehavior.Instance.IncrementCounter();
				yield return new WaitForSeconds(0.25f);
			}
			EndLevel();
		}

		/// <summary>
		/// Called by the count when it ends, or by the HUD's skip button.
		/// </summary>
		public void EndLevel()
		{
			if (ended)
				return;
			int score = LevelMetadata.CurrentScore;
			// Read before GameControl.EndLevel raises the high score to this score.
			bool newHighScore = score > LevelMetadata.HighScore;
			GameControl.Instance.EndLevel(stars, score);
			ResultsBehavior.Instance.ShowResults(stars, score, newHighScore);
			UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.GameOver, false, false);
		}

		public abstract int CalculateStars();

		/// <summary>
		/// 1, 2 or 3 stars when CaughtEggs reaches one, two or three; 0 below one.
		/// </summary>
		protected int CalculateStars(int one, int two, int three)
		{
			int caught = LevelMetadata.CaughtEggs;
			if (caught >= three)
				return 3;
			if (caught >= two)
				return 2;
			if (caught >= one)
				return 1;
			return 0;
		}
	}
}
