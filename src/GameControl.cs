/*
 * Singleton that loads, restarts, advances and ends levels. LoadLevel instantiates levelPrefab
 * under this object and builds the scene from LevelManager's level at the given indices. It then
 * resets the metadata and reports the start, and the LevelStarted handler sets gameInProgress.
 * EndLevel cleans up, unlocks progress on a positive star count, and saves when a record improves.
 * The stored indices let RestartLevel and NextLevel reuse the current position.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

[ExecuteInEditMode]
public class GameControl : MonoBehaviour {

	/// <summary>
	/// Cycles 1,2,3,4,0 across loads, so every fifth load shows an interstitial ad.
	/// </summary>
	private static int adsCounter = 0;

	public static GameControl Instance = null;
	public GameObject activeLevelGameObject;
	public GameObject levelPrefab;
	public bool gameInProgress;
	private bool paused;
	private int levelIndex = -1;
	private int worldIndex = -1;

	public bool Paused{
		get {
			return paused;
		}
		set{
			paused = value;
			// A timeScale of 0 freezes physics and scaled time; unpausing restores 1.
			Time.timeScale = paused ? 0 : 1;
		}
	}

	private Level currentLevel;

	public Level CurrentLevel
	{
		get { return currentLevel; }
	}

	public LevelMetadata CurrentLevelMetadata
	{
		get { return CurrentLevel.LevelMetadata; }
	}

	// Use this for initialization
	void Start () {		
		// The first instance becomes Instance and subscribes to LevelStarted; any later duplicate
		// destroys its own object.
		if (Instance == null) {
			Instance = this;
			LevelManager.LevelStarted += OnLevelStarted;
			gameInProgress = false;
		} else if (Instance != this) {
			Destroy (gameObject);
		}
	}


	// "Loads" level by calling LoadLevelImpl
	public void LoadLevel(int worldIndex, int levelIndex){
		LoadLevelImpl (worldIndex, levelIndex);
		UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.Game, true, false);
		string tip = CurrentLevelMetadata.Tip;
		HudBehavior.Instance.ShowOnScreenMessage("Get Ready", tip, false);
	}

	private void LoadLevelImpl(int worldIndex, int levelIndex){

		// Ad errors are logged and swallowed so loading continues.
		try {
			adsCounter = (adsCounter + 1) % 5;
			if (adsCounter == 0) {
				AdsController.Instance.ShowInterstitial ();					
			}
		} catch(Exception e) {
			Debug.LogException (e);
		}

		activeLevelGameObject = Instantiate (levelPrefab);
		currentLevel = LevelManager.Worlds [worldIndex].Levels [levelIndex];
		currentLevel.CreateScene (activeLevelGameObject.transform);
		ClearMetadata (currentLevel.LevelMetadata);
		this.worldIndex = worldIndex;
		this.levelIndex = levelIndex;
		LevelManager.OnLevelStarted ();

		activeLevelGameObject.transform.parent = transform;
		activeLevelGameObject.transform.localPosition = Vector3.zero;
		// Resumes time even if the game was paused before loading, although the paused field keeps
		// its old value.
		Time.timeScale = 1;
	}

	private void ClearMetadata(LevelMetadata metadata){		
		metadata.Reset ();
	}


	public void QuitLevel(){
		EndLevel (0, 0);
		LevelManager.OnLevelCompleted (0, 0, false);
		UIManager.Instance.SetCurrentDisplay (UIManager.DisplayType.Levels, true, false);		
		var levelButtonsBehavior = UIManager.Instance.displays[UIManager.DisplayType.Levels].GetComponentInChildren<LevelButtonsBehavior>();
		levelButtonsBehavior.SetWorldIndex (Instance.WorldIndex);
	}

	// restarts the level from the initial state
	public void RestartLevel(){
		// Ends the level only when one is running, so a restart after EndLevel does not clean up
		// twice.
		if (gameInProgress) {
			EndLevel (0, 0);
			LevelManager.OnLevelCompleted (0, 0, false);
		}
		LoadLevel (worldIndex, levelIndex);
	}

	// goes to the next level
	public void NextLevel(){
		// Example: in a world of 10 levels, levelIndex 8 loads level 9, while levelIndex 9 loads
		// level 0 of the next world.
		if (levelIndex < LevelManager.Worlds [worldIndex].Levels.Count - 1) {
			LoadLevel (worldIndex, levelIndex + 1);
		} else {
			LoadLevel (worldIndex + 1, 0);
		}
	}

	public bool IsNextLevelEnabled
	{
		get {
			bool isLastLevelInWorld = levelIndex == LevelManager.Worlds [worldIndex].Levels.Count - 1;
			bool isLastWorld = worldIndex == LevelManager.Worlds.Count - 1;
			// The next level is the following one in this world, or the first level of the next
			// world. After the last world there is none, which yields false.
			Level nextLevel = isLastLevelInWorld ? (isLastWorld ? null : LevelManager.Worlds [worldIndex + 1].Levels [0]) : LevelManager.Worlds [worldIndex].Levels [levelIndex + 1];
			return nextLevel != null ? nextLevel.LevelMetadata.Enabled : false;		
		}
	}

	private void OnLevelStarted(object sender, EventArgs e){		
		gameInProgress = true;
	}

	public void EndLevel(int stars, int score){		
		bool levelChanged = false;
		LevelManager.Worlds [worldIndex].Levels [levelIndex].Cleanup ();
		Destroy (activeLevelGameObject);
		gameInProgress = false;

		// A positive star count unlocks the next level or, at the end of a world, the next world
		// and its first level.
		if (stars > 0) {
			// enable next level
			if (levelIndex < LevelManager.Worlds [worldIndex].Levels.Count - 1) {
				var nextLevelIndex = levelIndex + 1;
				LevelManager.Worlds [worldIndex].Levels [nextLevelIndex].LevelMetadata.Enabled = true;
			} else if (worldIndex < LevelManager.Worlds.Count - 1) {
				LevelManager.Worlds [worldIndex + 1].WorldMetadata.Enabled = true;
				LevelManager.Worlds [worldIndex + 1].Levels [0].LevelMetadata.Enabled = true;
			}
			MainMenuBehavior.Instance.UpdateResumeLevelText ();
		}

		// If there is a change, save the changes to the actual DataEntry

		// score done?
		if (score > CurrentLevelMetadata.HighScore) {
			CurrentLevelMetadata.HighScore = score;
			levelChanged = true;
		}

		// Stars keeps the best result ever. Only a rise in CurrentStars or HighScore marks the
		// level for saving.
		CurrentLevelMetadata.Stars = Mathf.Max (CurrentLevelMetadata.Stars, stars);
		// star count done?
		if (CurrentLevelMetadata.CurrentStars < stars) {
			CurrentLevelMetadata.CurrentStars = stars;
			levelChanged = true;
		}	
		try {
			if (levelChanged) {
				LevelManager.SaveLevels ();
			}
		} catch(Exception e) {
			Debug.LogException (e);
		}
	}

	public int WorldIndex {
		get {
			return worldIndex;
		}
	}
}
