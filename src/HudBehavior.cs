/*
 * Keeps the in-game HUD in step with the current level: score, handled and total eggs, the super
 * power bar, centre messages with tips, and the pause and skip buttons. Awake finds the child
 * elements by name, registers the singleton and subscribes to LevelManager's static LevelStarted
 * and LevelCompleted events. On each level start, the HUD attaches to that level's LevelMetadata
 * and refreshes its text whenever PropertyChanged reports score or egg changes. The pause button
 * and Escape toggle GameControl.Paused, and the skip button, shown only after completion, ends the
 * level.
 */
using UnityEngine;
using System.ComponentModel;
using UnityEngine.UI;
using System;
using AssemblyCSharp;

public class HudBehavior : MonoBehaviour
{
    Text scoreText;
    Text counterText;

    Text onScreenMessage;
    Text tipText;
    public Image foregroundImage;

    LevelMetadata metadata;
    Button pause;
    Button skip;

    int eggsCounter = 0;

    public static HudBehavior Instance;

    void Awake()
    {
        Instance = this;
        
        // setup it
        scoreText = transform.FindChild("ScoreText").GetComponent<Text>();
        counterText = transform.FindChild("CounterText").GetComponent<Text>();
        onScreenMessage = transform.FindChild("GetReadyText").GetComponent<Text>();
        tipText = transform.FindChild("TipText").GetComponent<Text>();
        pause = transform.FindChild("PauseButton").GetComponent<Button>();
        skip = transform.FindChild("SkipButton").GetComponent<Button>();
        foregroundImage = transform.FindChild("SuperPowerBar").FindChild("Foreground").GetComponent<Image>();

        // wire up button
        pause.onClick.AddListener(() => { PauseGame(); });

        skip.onClick.AddListener(() => {
            // Stops UIManager's running coroutines before ending the level.
            UIManager.Instance.StopAllCoroutines();
            GameControl.Instance.CurrentLevel.EndLevel();
        });
        
        // wire up events on LevelManager
        LevelManager.LevelStarted += (object sender, EventArgs e) =>
        {
            // if we are going to use the type of LevelMetadata, we need to attach
            // the handler right here
            AttachMetadata(GameControl.Instance.CurrentLevelMetadata);
            UpdateCurrentScore();
            UpdateEggsCounter();
            pause.interactable = true;
            // The counter restarts at each level start, so IncrementCounter's "Eggs Saved" figure
            // counts only the current level.
            eggsCounter = 0;
            skip.gameObject.SetActive(false);
        };
        LevelManager.LevelCompleted += (object sender, LevelCompletedEventArgs e) =>
        {
            pause.interactable = false;
            // Once the level is complete, pausing is disabled and skipping becomes available.
            skip.gameObject.SetActive(true);
        };
    }

    static void PauseGame()
    {
        SoundController.Instance.PlaySound(SoundController.SoundType.Click);
        // reverse whatever is the current pause status
        if (GameControl.Instance.Paused = !GameControl.Instance.Paused)
        {
            // should show the pause screen
            UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.Pause, true, false);
        }
    }

    void Update()
    {
        // metadata is only set when a level starts, so before then Escape does nothing.
        if (metadata != null && !metadata.Over && Input.GetKeyDown(KeyCode.Escape))
        {
            PauseGame();
        }
    }

    public void UpdateSuperPowerBar(float t)
    {
        foregroundImage.fillAmount = t;
        // Shades from red at 0 to green at 1. For example, t = 0.25 gives the colour (0.75, 0.25,
        // 0).
        foregroundImage.color = new Color(1 - t, t, 0);
    }

    public void IncrementCounter()
    {
        eggsCounter++;
        onScreenMessage.text = string.Format("Level Cleared\r\n\r\nEggs Saved: {0}/{1}", eggsCounter, metadata.TotalEggs);
    }

    public void ShowOnScreenMessage(string text = "", string tip = "", bool persist = false)
    {
        float timeDelay = 3.0f;
        onScreenMessage.text = text;
        // An empty text hides the label. The tip label is hidden for an empty tip even though its
        // text still becomes "Tip: ".
        onScreenMessage.enabled = !string.IsNullOrEmpty(text);
        tipText.text = "Tip: " + tip;
        tipText.enabled = !string.IsNullOrEmpty(tip);

        if (onScreenMessage.enabled)
        {
            // While a message is shown, other timer events are pushed back 3 s. A non-persistent
            // message then clears itself through a GetReady event that calls back with empty text,
            // hiding both labels.
            TimerBehavior.Instance.DelayAllEvents(timeDelay);
            if (!persist)
            {
                // start the timer
                TimerBehavior.Instance.AddEvent("GetReady", "GetReady", timeDelay, () =>
                {
                    ShowOnScreenMessage(string.Empty);
                }, false);
            }
        }
    }


    #region Score
    /// <summary>
    /// Called on each level start, so the HUD follows whichever metadata object the new level uses.
    /// </summary>
    void AttachMetadata(LevelMetadata metadata)
    {
        this.metadata = metadata;
        this.metadata.PropertyChanged += OnPropertyChanged;
    }

    /// <summary>
    /// Property names are matched as strings; any other property change is ignored.
    /// </summary>
    void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case "CurrentScore":
                UpdateCurrentScore();
                break;
            case "CurrentEggs":
                UpdateEggsCounter();
                break;
        }
    }
    void UpdateCurrentScore()
    {
        // Reads the score from GameControl's current metadata rather than from the stored field.
        scoreText.text = GameControl.Instance.CurrentLevelMetadata.CurrentScore.ToString();
    }
    void UpdateEggsCounter()
    {
        counterText.text = string.Format("{0}/{1}", GameControl.Instance.CurrentLevelMetadata.HandledEggs, GameControl.Instance.CurrentLevelMetadata.TotalEggs);
    }

    
    #endregion
}
