/*
 * Carries a finished level's stars, its score and whether results should be shown to
 * LevelCompleted handlers; values are fixed at construction.
 */
namespace AssemblyCSharp
{
	public class LevelCompletedEventArgs: System.EventArgs
	{
		public LevelCompletedEventArgs (int stars, int score, bool showResults)
		{
			this.Stars = stars;
			this.Score = score;
			this.ShowResults = showResults;
		}

		public int Stars {
			get;
			private set;
		}

		public int Score {
			get;
			private set;
		}

		public bool ShowResults {
			get;
			private set;
		}
	}
}
