// Part of a plain stand-in for the game engine: the input a host sets for the following frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static Vector2 hostMouse;
		static bool hostHeld, held, wasHeld;
		static Touch[] hostTouches = new Touch[0], frameTouches = new Touch[0];
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		// Pixels from the bottom left of the screen.
		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		internal static void SetMouse(Vector2 position, bool isHeld)
		{
			hostMouse = position;
			hostHeld = isHeld;
		}

		// The touches stay as set until the host sets others (none to lift every finger).
		internal static void SetTouches(Touch[] touches) { hostTouches = (Touch[])touches.Clone(); }

		internal static void PressKey(KeyCode key) { pressed.Add(key); }

		// What the host set becomes this frame's input; down and up come from the previous frame.
		internal static void NextFrame()
		{
			wasHeld = held;
			held = hostHeld;
			mousePosition = hostMouse;
			frameTouches = hostTouches;
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void Clear()
		{
			hostMouse = Vector2.zero;
			mousePosition = Vector3.zero;
			hostHeld = held = wasHeld = false;
			hostTouches = frameTouches = new Touch[0];
			pressed.Clear();
			down.Clear();
		}
	}
}
