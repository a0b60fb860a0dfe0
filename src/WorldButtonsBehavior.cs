using UnityEngine;
using System.ComponentModel;
using UnityEngine.UI;
using AssemblyCSharp;

/// <summary>
/// The stages screen: one button per world, named by its index in LevelManager.Worlds.
/// </summary>
public class WorldButtonsBehavior : ButtonsContainerBehavior
{
    GameObject[] buttons;

    void Awake()
    {
        Button back = transform.FindChild("BackButton").GetComponent<Button>();
        back.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            // Always the main menu: after a level is played the back stack still holds its
            // screens, which it would return to.
            UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.MainMenu, false);
        });
    }

    void Start()
    {
        buttons = InitializeButtons(UIManager.Instance.levelButtonPrefab, "Stages", LevelManager.Worlds.Count, 10, 3);
        UpdateButtons();

        // GameControl.EndLevel unlocks the next world before it stores the stars, so the
        // EarnedStars change that follows also shows a world that was just enabled.
        foreach (World world in LevelManager.Worlds)
        {
            world.WorldMetadata.PropertyChanged += OnWorldPropertyChanged;
        }
    }

    void OnWorldPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "EarnedStars")
            UpdateButtons();
    }

    void UpdateButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            WorldMetadata metadata = LevelManager.Worlds[i].WorldMetadata;
            buttons[i].transform.FindChild("Text").GetComponent<Text>().text = metadata.Name;
            buttons[i].transform.FindChild("StarsText").GetComponent<Text>().text = string.Format("{0}/{1}", metadata.EarnedStars, metadata.Levels.Count * 3);
            buttons[i].GetComponent<Button>().interactable = metadata.Enabled;
        }
    }

    public override void ButtonClicked(Button b)
    {
        base.ButtonClicked(b);
        int index = int.Parse(b.name);
        // A locked stage never opens, even if its button is clicked.
        if (LevelManager.Worlds[index].WorldMetadata.Enabled)
        {
            UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.Levels);
            var levelButtonsBehavior = UIManager.Instance.displays[UIManager.DisplayType.Levels].GetComponentInChildren<LevelButtonsBehavior>();
            levelButtonsBehavior.SetWorldIndex(index);
        }
    }
}
