// Part of a plain stand-in for the game engine: the UI module's Text, Image and Button, and their events. They keep state only.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }

		// A listener's exception is written out and the others still run, as the engine does.
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				try
				{
					call();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		// Not copied by Instantiate: a clone starts with no listeners of its own.
		[NonSerialized] public UnityEvent onClick = new UnityEvent();
	}
}
