using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class MainMenuBehavior : MonoBehaviour
{
    public static MainMenuBehavior Instance;

    Text resumeText;

    /// <summary>
    /// Children are looked up by name, so the prefab must contain these exact child objects.
    /// </summary>
    void Awake()
    {
        Instance = this;

        Button play = transform.FindChild("PlayButton").GetComponent<Button>();
        Button resume = transform.FindChild("ResumeButton").GetComponent<Button>();
        Button tutorial = transform.FindChild("TutorialButton").GetComponent<Button>();
        Button preferences = transform.FindChild("PreferencesButton").GetComponent<Button>();
        resumeText = resume.transform.FindChild("Text").GetComponent<Text>();

        play.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            // A new player gets the tutorial first; its last step or its exit button sets the flag.
            if (PlayerPrefs.HasKey("PassedTutorial"))
            {
                UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.Worlds);
            }
            else
            {
                ShowTutorial();
            }
        });

        resume.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            WorldsPersistency metadata = LevelManager.WorldsMetadata;
            GameControl.Instance.LoadLevel(metadata.LastWorldIndex, metadata.LastLevelIndex);
        });

        tutorial.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            ShowTutorial();
        });

        preferences.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.Preferences);
        });

        // Set here rather than in Start, so the label is right from the first frame the menu shows.
        UpdateResumeLevelText();
    }

    static void ShowTutorial()
    {
        UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.Tutorial);
        // A tutorial left halfway would go on where it stopped, so it starts again from its first step.
        TutorialBehavior.Instance.Reset();
    }

    /// <summary>
    /// Names the last unlocked level; GameControl.EndLevel calls this after it unlocks one.
    /// </summary>
    public void UpdateResumeLevelText()
    {
        WorldsPersistency metadata = LevelManager.WorldsMetadata;
        // The indices count LevelManager.Worlds and their Levels, so the name is read there.
        Level level = LevelManager.Worlds[metadata.LastWorldIndex].Levels[metadata.LastLevelIndex];
        resumeText.text = "Resume " + level.LevelMetadata.Name;
    }
}
