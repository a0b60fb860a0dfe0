using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

/// <summary>
/// The preferences screen. The sound setting is the PlayerPrefs key "Sound" that
/// SoundController.PlaySound reads.
/// </summary>
public class PreferencesBehavior : MonoBehaviour
{
    Text soundText;

    void Awake()
    {
        Button sound = transform.FindChild("SoundButton").GetComponent<Button>();
        Button back = transform.FindChild("BackButton").GetComponent<Button>();
        soundText = sound.transform.FindChild("Text").GetComponent<Text>();

        sound.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            PlayerPrefs.SetInt("Sound", IsSoundOn() ? 0 : 1);
            UpdateSoundText();
        });

        back.onClick.AddListener(() =>
        {
            SoundController.Instance.PlaySound(SoundController.SoundType.Click);
            UIManager.Instance.BackToPreviousDisplay();
        });
    }

    void Start()
    {
        UpdateSoundText();
    }

    // The same rule as SoundController.PlaySound: a missing key means on.
    static bool IsSoundOn()
    {
        return !(PlayerPrefs.HasKey("Sound") && PlayerPrefs.GetInt("Sound") == 0);
    }

    void UpdateSoundText()
    {
        soundText.text = IsSoundOn() ? "Sound: On" : "Sound: Off";
    }
}
