using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

/// <summary>
/// The pause screen. HudBehavior pauses the game and pushes the Game display when it opens it.
/// </summary>
public class PauseBehavior : MonoBehaviour
{
    void Awake()
    {
        Button resume = transform.FindChild("ResumeButton").GetComponent<Button>();
        Button restart = transform.FindChild("RestartButton").GetComponent<Button>();
        Button quit = transform.FindChild("QuitButton").GetComponent<Button>();

        resume.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            GameControl.Instance.Paused = false;
            UIManager.Instance.BackToPreviousDisplay();
        });

        // Both unpause first, or the next level would start with Paused still set and its input
        // ignored.
        restart.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            GameControl.Instance.Paused = false;
            GameControl.Instance.RestartLevel();
        });

        quit.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            GameControl.Instance.Paused = false;
            GameControl.Instance.QuitLevel();
        });
    }
}
