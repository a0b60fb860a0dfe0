using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

/// <summary>
/// The levels screen of one world: one button per level, named by its index in that world.
/// </summary>
public class LevelButtonsBehavior : ButtonsContainerBehavior
{
    int worldIndex;
    GameObject[] buttons = new GameObject[0];

    // SetWorldIndex can be called before Start, right after the display is first shown, so the
    // children are found here.
    void Awake()
    {
        Button back = transform.FindChild("BackButton").GetComponent<Button>();
        back.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            // Always the stages: this screen is also opened from the results and from a quit level,
            // which the back stack would return to.
            UIManager.Instance.SetCurrentDisplay(UIManager.DisplayType.Worlds, false);
        });
    }

    public void SetWorldIndex(int index)
    {
        worldIndex = index;

        // Only the level buttons made here are removed; the BackButton is a child too and stays.
        foreach (GameObject button in buttons)
        {
            Destroy(button);
        }

        World world = LevelManager.Worlds[index];
        buttons = InitializeButtons(UIManager.Instance.levelButtonPrefab, "Levels", world.Levels.Count, 10, 5);
        for (int i = 0; i < buttons.Length; i++)
        {
            LevelMetadata metadata = world.Levels[i].LevelMetadata;
            buttons[i].transform.FindChild("Text").GetComponent<Text>().text = metadata.Name;
            buttons[i].transform.FindChild("StarsText").GetComponent<Text>().text = string.Format("{0}/3", metadata.Stars);
            buttons[i].GetComponent<Button>().interactable = metadata.Enabled;
        }
    }

    public override void ButtonClicked(Button b)
    {
        base.ButtonClicked(b);
        int levelIndex = int.Parse(b.name);
        // A locked level never starts, even if its button is clicked.
        if (LevelManager.Worlds[worldIndex].Levels[levelIndex].LevelMetadata.Enabled)
        {
            GameControl.Instance.LoadLevel(worldIndex, levelIndex);
        }
    }
}
