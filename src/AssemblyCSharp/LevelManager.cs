/*
 * Keeps the game's three stages of fifteen levels each in one static list, passes gameplay
 * happenings to subscribers through static events, and stores progress in an XML file. The static
 * constructor builds every level first and calls Load last, so saved metadata is merged onto the
 * new objects before any caller reaches Worlds. Saving goes the other way: WorldsMetadata
 * snapshots each world's metadata plus the furthest enabled world and level, and SaveLevels writes
 * that snapshot over the file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace AssemblyCSharp
{
    public static class LevelManager
    {
        /// <summary>
        /// Each is raised by its On method below with a null sender, and all but LevelCompleted
        /// pass null args, so handlers should read nothing from either.
        /// </summary>
        public static event EventHandler BonusTriggered;
        public static event EventHandler WebHit;
        public static event EventHandler EggSpawned;
        public static event EventHandler EggMissed;
        public static event EventHandler EggHit;
        public static event EventHandler<LevelCompletedEventArgs> LevelCompleted;
        public static event EventHandler LevelStarted;

        /// <summary>
        /// Starts empty and is swapped in the static constructor for the three built worlds;
        /// LastWorldIndex counts positions in this list.
        /// </summary>
        private static List<World> worlds = new List<World>();
        public static List<World> Worlds
        {
            get { return worlds; }
        }

        static LevelManager()
        {
            // Only stage 1 starts enabled; Load replaces each saved world's metadata, so saved
            // Enabled flags override these defaults.
            World world1 = new World(new WorldMetadata
                                    {
                                        Enabled = true,
                                        Name = "Stage 1",
                                    });
            // AddLevel appends to both Levels and the world metadata, so the order of these calls
            // fixes each level's index, which LastLevelIndex records.
            world1.AddLevel(new Level1_1("1-1"));
            world1.AddLevel(new Level1_2("1-2"));
            world1.AddLevel(new Level1_3("1-3"));
            world1.AddLevel(new Level1_4("1-4"));
            world1.AddLevel(new Level1_5("1-5"));
            world1.AddLevel(new Level1_6("1-6"));
            world1.AddLevel(new Level1_7("1-7"));
            world1.AddLevel(new Level1_8("1-8"));
            world1.AddLevel(new Level1_9("1-9"));
            world1.AddLevel(new Level1_10("1-10"));
            world1.AddLevel(new Level1_11("1-11"));
            world1.AddLevel(new Level1_12("1-12"));
            world1.AddLevel(new Level1_13("1-13"));
            world1.AddLevel(new Level1_14("1-14"));
            world1.AddLevel(new Level1_15("1-15"));
            

            World world2 = new World(new WorldMetadata
                                    {
                                        Enabled = false,
                                        Name = "Stage 2",
                                    });
            world2.AddLevel(new Level2_1("2-1"));
            world2.AddLevel(new Level2_2("2-2"));	
			world2.AddLevel(new Level2_3("2-3"));	
			world2.AddLevel(new Level2_4("2-4"));	
			world2.AddLevel(new Level2_5("2-5"));	
			world2.AddLevel(new Level2_6("2-6"));	
			world2.AddLevel(new Level2_7("2-7"));	
			world2.AddLevel(new Level2_8("2-8"));	
			world2.AddLevel(new Level2_9("2-9"));	
			world2.AddLevel(new Level2_10("2-10"));	
			world2.AddLevel(new Level2_11("2-11"));	
			world2.AddLevel(new Level2_12("2-12"));	
			world2.AddLevel(new Level2_13("2-13"));
			world2.AddLevel(new Level2_14("2-14"));
			world2.AddLevel(new Level2_15("2-15"));


			World world3 = new World(new WorldMetadata
			                       {
				Enabled = false,
				Name = "Stage 3",
			});
			world3.AddLevel(new Level3_1("3-1"));
			world3.AddLevel(new Level3_2("3-2"));	
			world3.AddLevel(new Level3_3("3-3"));	
			world3.AddLevel(new Level3_4("3-4"));	
			world3.AddLevel(new Level3_5("3-5"));	
			world3.AddLevel(new Level3_6("3-6"));	
			world3.AddLevel(new Level3_7("3-7"));	
			world3.AddLevel(new Level3_8("3-8"));	
			world3.AddLevel(new Level3_9("3-9"));	
			world3.AddLevel(new Level3_10("3-10"));	
			world3.AddLevel(new Level3_11("3-11"));	
			world3.AddLevel(new Level3_12("3-12"));	
			world3.AddLevel(new Level3_13("3-13"));	
			world3.AddLevel(new Level3_14("3-14"));	
			world3.AddLevel(new Level3_15("3-15"));	

			worlds = new World[]{ world1, world2, world3}.ToList();

            Load();
        }

        public static void OnEggSpawned()
        {
            if (EggSpawned != null)
                EggSpawned(null, null);
        }

        public static void OnEggMissed()
        {
            if (EggMissed != null)
                EggMissed(null, null);
        }

        public static void OnEggHit()
        {
            if (EggHit != null)
                EggHit(null, null);
        }

        public static void OnBonusTriggered()
        {
            if (BonusTriggered != null)
                BonusTriggered(null, null);
        }

        public static void OnWebHit()
        {
            if (WebHit != null)
                WebHit(null, null);
        }

        public static void OnLevelStarted()
        {
            if (LevelStarted != null)
                LevelStarted(null, null);
        }

        /// <summary>
        /// With showResults false, handlers still get stars and score but are told not to display
        /// results.
        /// </summary>
        public static void OnLevelCompleted(int stars, int score, bool showResults = true)
        {
            if (LevelCompleted != null)
                LevelCompleted(null, new LevelCompletedEventArgs(stars, score, showResults));
        }

        public static WorldsPersistency WorldsMetadata
        {
            get
            {
                var metadata = new WorldsPersistency();
                metadata.Worlds = Worlds.Select(w => w.WorldMetadata).ToList();
                // Highest index among enabled worlds: with stages 1 and 2 enabled this gives 1.
                // Max throws InvalidOperationException if no world is enabled.
                metadata.LastWorldIndex = Worlds.Where(w => w.WorldMetadata.Enabled).Select(w => Worlds.IndexOf(w)).Max();
                // Same idea inside that world: levels 1-1 to 1-4 enabled gives 3. A world with no
                // enabled level makes Max throw, so saving needs one.
                metadata.LastLevelIndex = Worlds[metadata.LastWorldIndex].Levels.Where(l => l.LevelMetadata.Enabled).Select(l => Worlds[metadata.LastWorldIndex].Levels.IndexOf(l)).Max();
                return metadata;
            }
        }

        public static string levelsDataFileLocation = Application.persistentDataPath + "/Levels.dat";

        public static void SaveLevels()
        {
            XmlSerializer xml = new XmlSerializer(typeof(WorldsPersistency));
            // File.Create truncates an existing file, so each save fully replaces the previous
            // one.
            using (FileStream file = File.Create(levelsDataFileLocation))
            {
                xml.Serialize(file, WorldsMetadata);
                file.Close();
            }
        }

        public static void Load()
        {
            // With no file, the built-in metadata from the static constructor stays untouched.
            if (File.Exists(levelsDataFileLocation))
            {
                XmlSerializer xml = new XmlSerializer(typeof(WorldsPersistency));
                using (FileStream file = new FileStream(levelsDataFileLocation, FileMode.Open))
                {
                    WorldsPersistency loadedWorlds;
                    try
                    {
                        // DTD processing is prohibited and no resolver is set, so the reader
                        // neither expands nor fetches external entities named in the file.
                        loadedWorlds = xml.Deserialize(XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) as WorldsPersistency;
                    }
                    catch (InvalidOperationException)
                    {
                        // A truncated or corrupt save is passed over like a missing one, so the
                        // built-in defaults stay and the next save replaces it.
                        return;
                    }
                    //Add new worlds
                    foreach (var world in worlds)
                    {
                        //new world
                        if (loadedWorlds.Worlds.SingleOrDefault(x => x.Name == world.WorldMetadata.Name) == null)
                        {
                            // A world with no saved entry keeps its own built-in metadata object,
                            // so its constructor defaults such as Enabled stay in force.
                            loadedWorlds.Worlds.Add(world.WorldMetadata);
                        }
                        else
                        {
                            var worldMetadata = loadedWorlds.Worlds.Single(x => x.Name == world.WorldMetadata.Name);
                            //add new levels if they were not in last save yet
                            var levelsToAdd = world.WorldMetadata.Levels.Where(x => worldMetadata.Levels.SingleOrDefault(y => y.Name == x.Name) == null);
                            // Levels built in code but absent from the save get their built-in
                            // metadata appended after the saved entries; for example, a save with
                            // 1-1 to 1-14 gains 1-15 at the end. Saved entries with no matching
                            // level stay in the list.
                            worldMetadata.Levels.AddRange(levelsToAdd);
                            // From here the world's metadata is the loaded object, so saved flags
                            // win over the constructor's values.
                            world.WorldMetadata = worldMetadata;
                            foreach (var level in world.Levels)
                            {
                                if (worldMetadata.Levels.SingleOrDefault(x => x.Name == level.LevelMetadata.Name) != null)
                                {
                                    // The tip set in the level's constructor is kept over whatever
                                    // the loaded entry holds, so text in code wins over saved
                                    // text.
                                    string tip = level.LevelMetadata.Tip;
                                    // The level now shares the object held in
                                    // worldMetadata.Levels, so later changes to it are what
                                    // SaveLevels writes.
                                    level.LevelMetadata = worldMetadata.Levels.Single(x => x.Name == level.LevelMetadata.Name);
                                    level.LevelMetadata.Tip = tip;
                                }

                            }
                        }
                    }
                    file.Close();
                }
            }
        }
    }

    /// <summary>
    /// Root object that SaveLevels serializes and Load deserializes; XmlSerializer needs its public
    /// parameterless constructor and public get/set properties.
    /// </summary>
    [Serializable]
    public class WorldsPersistency
    {
        public WorldsPersistency()
        {
            Worlds = new List<WorldMetadata>();
            LastWorldIndex = 0;
            LastLevelIndex = 0;
        }

        /// <summary>
        /// Written as a Worlds element holding one LevelsPersistency element per world metadata.
        /// </summary>
        [XmlArray("Worlds")]
        [XmlArrayItem("LevelsPersistency")]
        public List<WorldMetadata> Worlds
        {
            get;
            set;
        }

        [XmlAttribute("LastWorldIndex")]
        public int LastWorldIndex
        {
            get;
            set;
        }

        [XmlAttribute("LastLevelIndex")]
        public int LastLevelIndex
        {
            get;
            set;
        }
    }
}
