using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

/// <summary>
/// The GameOver display. Level.EndLevel fills it through ShowResults just before opening it.
/// </summary>
public class ResultsBehavior : MonoBehaviour
{
    public static ResultsBehavior Instance;

    Text starsText;
    Text scoreText;
    Text highScoreText;
    Button next;

    // ShowResults comes while the display is still inactive and before its first Start, so the
    // children are found here.
    void Awake()
    {
        Instance = this;

        starsText = transform.FindChild("StarsText").GetComponent<Text>();
        scoreText = transform.FindChild("ScoreText").GetComponent<Text>();
        highScoreText = transform.FindChild("HighScoreText").GetComponent<Text>();
        next = transform.FindChild("NextButton").GetComponent<Button>();
        Button restart = transform.FindChild("RestartButton").GetComponent<Button>();
        Button levels = transform.FindChild("LevelsButton").GetComponent<Button>();

        next.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            GameControl.Instance.NextLevel();
        });

        restart.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            GameControl.Instance.RestartLevel();
        });

        levels.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            // The level has already ended, so only the levels of its world are shown.
            UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.Levels);
            var levelButtonsBehavior = UIManager.Instance.displays[UIManager.DisplayType.Levels].GetComponentInChildren<LevelButtonsBehavior>();
            levelButtonsBehavior.SetWorldIndex(GameControl.Instance.WorldIndex);
        });
    }

    public void ShowResults(int stars, int score, bool newHighScore)
    {
        starsText.text = string.Format("Stars: {0}/3", stars);
        scoreText.text = "Score: " + score;
        int highScore = GameControl.Instance.CurrentLevelMetadata.HighScore;
        highScoreText.text = newHighScore ? "New high score! " + highScore : "High score: " + highScore;

        // The sounds play at once: this display is still inactive, and opening it stops the
        // coroutines of UIManager.
        for (int i = 0; i < stars; i++)
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Star);
        }
        if (newHighScore)
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Highscore);
        }

        next.interactable = GameControl.Instance.IsNextLevelEnabled;
    }
}
