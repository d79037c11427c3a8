// Stand-in for the Unity engine's UI: Text, Image and Button with its onClick, and BaseEventData.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize = 14;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			private Action calls = delegate { };

			public void AddListener(Action call) { calls += call; }
			public void Invoke() { calls(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>
		/// A keyboard submit runs onClick, as a tap does, while the button is active and enabled.
		/// </summary>
		public void OnSubmit(EventSystems.BaseEventData eventData)
		{
			if (isActiveAndEnabled)
				onClick.Invoke();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}
}
