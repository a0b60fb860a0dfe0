/*
 * Builds every menu, HUD and overlay panel once under this object, then shows exactly one of them
 * at a time, keyed by DisplayType. SetCurrentDisplay is the single switch point: it records the
 * outgoing display on a back stack, swaps the background and logo, activates the matching panel,
 * and toggles the ad banner. BackToPreviousDisplay pops that stack, so navigation history depends
 * on callers passing saveInStack correctly.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;

namespace AssemblyCSharp
{
	public class UIManager : MonoBehaviour 
	{
		/// <summary>
		/// Set by the first instance to run Start; any later instance destroys its own GameObject.
		/// </summary>
		public static UIManager Instance;
		public GameObject mainMenuContainerPrefab;
		public GameObject worldButtonsContainerPrefab;
		public GameObject levelButtonsContainerPrefab;
		public GameObject levelButtonPrefab;
		public GameObject resultsPrefab;
		public GameObject hudPrefab;
		public GameObject pausePrefab;
		public GameObject tutorialPrefab;
		public GameObject preferencesPrefab;
		public GameObject introPrefab;

		public Sprite tallBackground;
		public Sprite wideBackground;
		public Sprite transparentBackground;
		private Sprite defaultBackground;

		/// <summary>
		/// History for BackToPreviousDisplay; only pushes with saveInStack true add to it.
		/// </summary>
		private Stack<DisplayType> backStack = new Stack<DisplayType>();

		public Dictionary<DisplayType, GameObject> displays;
		private GameObject currentLevel;
		public DisplayType currentDisplay;

		private Image background;
		private Image logo;
		
		public enum DisplayType
		{
			MainMenu,
			Worlds,
			Levels,
			Game,
			GameOver,
			Pause,
			Tutorial,
			Preferences,
			Intro
		}

		// Use this for initialization
		void Start () 
		{
			if(Instance == null)
			{
				Instance = this;

				background = GetComponent<Image>();
				logo = transform.FindChild("LogoImage").GetComponent<Image>();
				
				// This runs before defaultBackground is chosen below, so the sprite
				// SetCurrentDisplay assigns here is replaced a few lines later.
				InitializeDisplays();

				// With saveInStack true, whatever currentDisplay holds at this point becomes the
				// bottom entry of the back stack.
				SetCurrentDisplay(DisplayType.MainMenu, true, false);

				// Portrait screens get the tall sprite; square or landscape screens get the wide
				// one.
				if(Screen.height > Screen.width)
				{
					defaultBackground = tallBackground;
					background.sprite = defaultBackground;
				}
				else
				{
					defaultBackground = wideBackground;
					background.sprite = defaultBackground;
				}
			}
			else if(Instance != this)
			{
				Destroy(gameObject);
			}
		}


		/// <summary>
		/// Activates only the panel whose key equals currentDisplay and deactivates the rest; null
		/// entries, including destroyed objects, are skipped.
		/// </summary>
		void UpdateCurrent()
		{
			foreach(var pair in displays)
			{
				if(pair.Value == null) continue;
				if(pair.Key == currentDisplay)
				{
					pair.Value.SetActive(true);
				}
				else 
					pair.Value.SetActive(false);
			}
		}

		/// <summary>
		/// Order matters: the old display is pushed before currentDisplay is overwritten, and
		/// UpdateCurrent needs the new value.
		/// </summary>
		public void SetCurrentDisplay(DisplayType display, bool saveInStack = true, bool skipCheck = false)
		{
			if(saveInStack)
			{
				backStack.Push(currentDisplay);
			}
			StopAllCoroutines();
			// Game, Tutorial and Intro draw over the scene, so the background and logo are hidden
			// for them.
			bool showBackground = display != DisplayType.Game && display != DisplayType.Tutorial && display != DisplayType.Intro;
			background.sprite = (showBackground) ? defaultBackground : transparentBackground;

			Debug.Log("Camera pixelRect: " + Camera.main.pixelRect);

			background.enabled = showBackground;
			logo.enabled = showBackground;

			currentDisplay = display;

			UpdateCurrent();

			//Check if we're supposed to show an ad
			if(AdsController.Instance != null)
			{
				// A banner shows only on Worlds, Levels, Pause and Preferences and is hidden on
				// every other display. Nothing changes when no AdsController exists.
				switch(display)
				{
				case DisplayType.Worlds:
				case DisplayType.Levels:
				case DisplayType.Pause:
				case DisplayType.Preferences:
					AdsController.Instance.ShowBanner(true);
					break;
				default:
					AdsController.Instance.ShowBanner(false);
					break;
				}
			}
		}

		/// <summary>
		/// Stack.Pop throws InvalidOperationException if the stack is empty. Passing false keeps
		/// the return trip off the stack, so repeated backs walk further down the history.
		/// </summary>
		public void BackToPreviousDisplay()
		{
			DisplayType previousDisplay = backStack.Pop();
			SetCurrentDisplay(previousDisplay, false);
		}

		void InitializeDisplays()
		{
			displays = new Dictionary<DisplayType, GameObject>();

			// These two and GameOver use Dictionary.Add, which throws on a duplicate key; the
			// others use the indexer, which overwrites.
			InitializeDisplay(DisplayType.Worlds, worldButtonsContainerPrefab, "Stages");
			InitializeDisplay(DisplayType.Levels, levelButtonsContainerPrefab, "Levels");

			//Main menu
			GameObject mainMenu = InitializeUIElement(mainMenuContainerPrefab, transform);
			displays[DisplayType.MainMenu] = mainMenu;

			GameObject hud = InitializeUIElement(hudPrefab, transform);
			RectTransform rect = hud.GetComponent<RectTransform>();
			// Zero offsets put the rect's edges exactly on its anchors.
			rect.offsetMin = Vector2.zero;
			rect.offsetMax = Vector2.zero;
			displays[DisplayType.Game] = hud;

			// Parented through transform.parent, which keeps the world transform, so the local
			// position is reset to zero afterwards.
			GameObject tutorial = Instantiate(tutorialPrefab);
			tutorial.transform.parent = transform;
			tutorial.transform.localPosition = Vector3.zero;
			rect = tutorial.GetComponent<RectTransform>();
			rect.offsetMin = Vector2.zero;
			rect.offsetMax = Vector2.zero;
			float scale = tutorial.transform.localScale.x;
			// Cancels the root's x scale on the HUD child: a root scale of 0.5 gives the HUD 2, so
			// its net scale is 1. A scale of zero gives infinity.
			float r = 1/scale;
			tutorial.transform.FindChild("HUD").localScale = new Vector3(r, r, r);
			displays[DisplayType.Tutorial] = tutorial;
			// GetComponentInChildren returns the first Button it finds in the tutorial hierarchy.
			Button button = displays[DisplayType.Tutorial].gameObject.GetComponentInChildren<Button>();

			// The tutorial exit marks PassedTutorial as 1 in PlayerPrefs, detaches the step
			// handlers, and returns to whatever display opened the tutorial.
			button.onClick.AddListener(() => 
			{
				SoundController.Instance.PlaySound(SoundController.SoundType.Click);
				PlayerPrefs.SetInt("PassedTutorial", 1);
				TutorialBehavior.Instance.RemoveEventSubscriptions();
				Instance.BackToPreviousDisplay();
			});

			GameObject preferences = InitializeUIElement(preferencesPrefab, transform);
			displays[DisplayType.Preferences] = preferences;

			GameObject pause = InitializeUIElement(pausePrefab, transform);
			displays[DisplayType.Pause] = pause;

			GameObject intro = InitializeUIElement(introPrefab, transform);
			rect = intro.GetComponent<RectTransform>();
			rect.offsetMin = Vector2.zero;
			rect.offsetMax = Vector2.zero;
			displays[DisplayType.Intro] = intro;

			//GameOver
			InitializeResultsDisplay();
		}

		void InitializeDisplay(DisplayType type, GameObject prefab, string header)
		{
			GameObject buttons;
			InitializeButtons(prefab, header, out buttons);
			displays.Add(type, buttons);
		}

		void InitializeResultsDisplay()
		{
			GameObject container = InitializeUIElement(resultsPrefab, transform);
			displays.Add(DisplayType.GameOver, container);
		}

	
		void InitializeButtons(GameObject prefab, string header, out GameObject buttons)
		{
			buttons = InitializeUIElement(prefab, transform);
			buttons.name = header;
		}

		/// <summary>
		/// SetParent keeps world position by default, so the prefab's local position and scale are
		/// copied back onto the instance to place it as authored.
		/// </summary>
		GameObject InitializeUIElement(GameObject prefab, Transform parent, bool setParent = true)
		{
			GameObject instance = Instantiate(prefab);
			if(setParent)
			{
				instance.transform.SetParent(parent);
			}
			RectTransform instanceRect = instance.GetComponent<RectTransform>();
			RectTransform prefabRect = prefab.GetComponent<RectTransform>();
			instanceRect.localPosition = prefabRect.localPosition;
			instanceRect.localScale = prefabRect.localScale;
			return instance;
		}
	}
}
