using System.ComponentModel;
using System.Xml.Serialization;

namespace AssemblyCSharp
{
	/// <summary>
	/// What a level knows about its player: the saved progress (written to Levels.dat) and the
	/// counters of the play in progress (not saved).
	/// </summary>
	public class LevelMetadata : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private int stars;
		private int caughtEggs;
		private int missedEggs;
		private int activeEggs;
		private int currentScore;

		/// <summary>
		/// A parameterless constructor is needed by XmlSerializer.
		/// </summary>
		public LevelMetadata()
		{
		}

		public LevelMetadata(string name, bool enabled, string tip)
		{
			this.Name = name;
			this.Enabled = enabled;
			this.Tip = tip;
		}

		public string Name
		{
			get;
			set;
		}

		public bool Enabled
		{
			get;
			set;
		}

		// The tip comes from code, so LevelManager.Load puts it back after reading a save.
		[XmlIgnore]
		public string Tip
		{
			get;
			set;
		}

		public int HighScore
		{
			get;
			set;
		}

		/// <summary>
		/// The best stars so far; World sums them into its EarnedStars.
		/// </summary>
		public int Stars
		{
			get { return stars; }
			set
			{
				stars = value;
				RaisePropertyChangedEvent("Stars");
			}
		}

		public int CurrentStars
		{
			get;
			set;
		}

		// Set by the level's CreateScene from the count its builder reports.
		[XmlIgnore]
		public int TotalEggs
		{
			get;
			set;
		}

		// The HUD shows caught and missed eggs together, so both report "CurrentEggs".
		[XmlIgnore]
		public int CaughtEggs
		{
			get { return caughtEggs; }
			set
			{
				caughtEggs = value;
				RaisePropertyChangedEvent("CurrentEggs");
			}
		}

		[XmlIgnore]
		public int MissedEggs
		{
			get { return missedEggs; }
			set
			{
				missedEggs = value;
				RaisePropertyChangedEvent("CurrentEggs");
			}
		}

		public int HandledEggs
		{
			get { return CaughtEggs + MissedEggs; }
		}

		/// <summary>
		/// Eggs spawned and neither caught nor missed yet.
		/// </summary>
		[XmlIgnore]
		public int ActiveEggs
		{
			get { return activeEggs; }
			set
			{
				activeEggs = value;
				RaisePropertyChangedEvent("ActiveEggs");
			}
		}

		[XmlIgnore]
		public int CurrentScore
		{
			get { return currentScore; }
			set
			{
				currentScore = value;
				RaisePropertyChangedEvent("CurrentScore");
			}
		}

		[XmlIgnore]
		public bool Over
		{
			get;
			set;
		}

		/// <summary>
		/// Clears the counters of the last play. TotalEggs stays: CreateScene has just set it.
		/// The fields are set without events, so the level's end check never sees the counters
		/// half cleared; LevelStarted then refreshes the HUD.
		/// </summary>
		public void Reset()
		{
			caughtEggs = 0;
			missedEggs = 0;
			activeEggs = 0;
			currentScore = 0;
			Over = false;
		}

		private void RaisePropertyChangedEvent(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
