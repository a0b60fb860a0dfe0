using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AssemblyCSharp
{
	/// <summary>
	/// A stage's saved state and its levels' metadata, in the order of World.Levels.
	/// </summary>
	public class WorldMetadata : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A parameterless constructor is needed by XmlSerializer, which fills Levels from the save.
		/// </summary>
		public WorldMetadata()
		{
			Levels = new List<LevelMetadata>();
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

		public List<LevelMetadata> Levels
		{
			get;
			set;
		}

		// Read only, so it is not saved; World raises its change when a level's Stars changes.
		public int EarnedStars
		{
			get { return Levels.Sum(l => l.Stars); }
		}

		public void RaisePropertyChangedEvent(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
