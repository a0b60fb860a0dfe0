// Part of a plain stand-in for the game engine: time, screen, camera, saved preferences, the log, and what draws or
// sounds (which keeps state only).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		// One frame is 0.02 s of unscaled time; time only moves when the host steps the loop.
		internal const float FrameSeconds = 0.02f;
		internal static double now;

		public static float timeScale = 1;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; } = FrameSeconds;
		/// <summary>
		/// This is fixed at 0.02 and read-only here, while Unity lets scripts set fixedDeltaTime.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 600;
		public static int height { get; private set; } = 960;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The new size applies at once here, whereas Unity applies a resolution change when
			// the current frame ends.
			Screen.width = width;
			Screen.height = height;
		}
	}

	// Orthographic only.
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		// The viewport, as fractions of the screen.
		public Rect rect = new Rect(0, 0, 1, 1);

		// The first live, enabled, active camera.
		public static Camera main
		{
			get
			{
				// The tag is not checked here, whereas Unity's Camera.main only returns a camera
				// tagged MainCamera.
				return Engine.components.OfType<Camera>().FirstOrDefault(c => !c.destroyed && c.enabled && c.gameObject.IsLive && c.gameObject.activeInHierarchy);
			}
		}

		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}

		float HalfWidth { get { Rect p = pixelRect; return orthographicSize * p.width / p.height; } }

		// The z of the result is the camera's z plus the input's z.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect p = pixelRect;
			float x = ((position.x - p.x) / p.width * 2 - 1) * HalfWidth;
			float y = ((position.y - p.y) / p.height * 2 - 1) * orthographicSize;
			return transform.position + transform.rotation * new Vector3(x, y, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Rect p = pixelRect;
			Vector3 local = transform.rotation.inverse * (position - transform.position);
			return new Vector3(p.x + (local.x / HalfWidth + 1) / 2 * p.width, p.y + (local.y / orthographicSize + 1) / 2 * p.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.rotation * Vector3.forward);
		}
	}

	public static class Application
	{
		static string dataPath;

		// A per-user folder unless a host sets another before first use.
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					string root = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
					if (string.IsNullOrEmpty(root)) root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share");
					dataPath = Path.Combine(root, "eggs-game");
				}
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}
	}

	// Kept in PlayerPrefs.txt under Application.persistentDataPath: read at first use, written at each Set.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				string path = FilePath;
				if (values == null || loadedFrom != path)
				{
					values = new Dictionary<string, int>();
					loadedFrom = path;
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							int tab = line.LastIndexOf('\t');
							int value;
							if (tab > 0 && int.TryParse(line.Substring(tab + 1), out value)) values[line.Substring(0, tab)] = value;
						}
					}
				}
				return values;
			}
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// Each SetInt writes the file at once, where Unity keeps changes in memory until Save
			// or quit. Only integers are stored, unlike Unity, which also has float and string
			// values.
			Save();
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	// Writes to standard error.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}

	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		// Records the clip's name for Host.TakeSounds.
		public void PlayOneShot(AudioClip clip)
		{
			if (enabled && gameObject.activeInHierarchy) Engine.sounds.Add(clip.name);
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float startLifetime = 1;
		bool playing;
		double playedAt;

		public void Play()
		{
			playing = true;
			playedAt = Time.now;
		}

		public void Stop() { playing = false; }

		// Plays for about a second of scaled time, then stops by itself.
		public bool isPlaying { get { return playing && Time.now - playedAt < 1; } }
	}

	public class Sprite : Object
	{
		public Sprite() { }
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		// One material per renderer.
		public Material material
		{
			get { return own ?? (own = new Material()); }
			set { own = value; }
		}

		internal override void Cloned()
		{
			if (own is not null) own = new Material(own);
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>
	/// Only the text is recorded; the position and style are ignored and nothing is drawn.
	/// </summary>
	public static class GUI
	{
		// Recorded into Host.Labels.
		public static void Label(Rect position, string text, GUIStyle style) { Engine.labels.Add(text); }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}
