/*
 * Groups a stage's levels and keeps the stage metadata's level list in step with them, so saving
 * that metadata records each level's state. When a level swaps in a new metadata object, the old
 * entry is replaced at the same index and the star listener moves to the new object. Any Stars
 * change is raised again as EarnedStars on the world metadata.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AssemblyCSharp
{
    public class World
    {
        public World(WorldMetadata metadata)
        {
            this.Levels = new List<Level>();
            this.WorldMetadata = metadata;
        }

        public void AddLevel(Level level)
        {
            this.Levels.Add(level);
            this.WorldMetadata.Levels.Add(level.LevelMetadata);
            // Entries are matched by name, so two levels sharing a name in one world make Single
            // throw here.
            level.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "LevelMetadata")
                {
                    // level.LevelMetadata is already the new object here; its name finds the old
                    // entry only because both carry the same name.
                    var previous = this.WorldMetadata.Levels.Single(x => x.Name == level.LevelMetadata.Name);
                    int index = this.WorldMetadata.Levels.IndexOf(previous);
                    previous.PropertyChanged -= OnLevelMetadataPropertyChanged;
                    this.WorldMetadata.Levels.Remove(previous);
                    this.WorldMetadata.Levels.Insert(index, level.LevelMetadata);
                    level.LevelMetadata.PropertyChanged += OnLevelMetadataPropertyChanged;
                }
            };
            level.LevelMetadata.PropertyChanged += OnLevelMetadataPropertyChanged;
        }

        private void OnLevelMetadataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Stars")
                this.WorldMetadata.RaisePropertyChangedEvent("EarnedStars");
        }

        public WorldMetadata WorldMetadata
        {
            get;
            set;
        }

        public List<Level> Levels
        {
            get;
            set;
        }
    }
}
