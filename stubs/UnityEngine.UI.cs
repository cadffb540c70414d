// Stand-in for Unity's UI components: only the members the menu scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}

	/// <summary>
	/// No interactable flag here, unlike Unity's Button; only onClick exists.
	/// </summary>
	public class Button : Component
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			private readonly List<Action> listeners = new List<Action> ();

			public void AddListener(Action call)
			{
				listeners.Add (call);
			}

			public void Invoke()
			{
				foreach (Action call in listeners.ToArray ())
				{
					call ();
				}
			}
		}
	}
}
