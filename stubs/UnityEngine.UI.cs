// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.EventSystems): text, images and
// buttons, and the event system's raycast over the screen rectangles that the host gives them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	/// <summary>
	/// screenMin and screenMax, in pixels, are where the host lays the graphic out on the screen.
	/// </summary>
	public class Graphic : Behaviour
	{
		public Vector2 screenMin, screenMax;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		float fill = 1;

		public float fillAmount
		{
			get => fill;
			set => fill = Mathf.Clamp01(value);
		}
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();

		/// <summary>
		/// Lists the active graphics whose rectangle holds the pointer.
		/// </summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			var p = eventData.position;
			foreach (var g in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<UI.Graphic>()))
				if (g.enabled && g.screenMin.x <= p.x && p.x <= g.screenMax.x && g.screenMin.y <= p.y && p.y <= g.screenMax.y)
					raycastResults.Add(new RaycastResult { gameObject = g.gameObject });
		}
	}

	public class PointerEventData
	{
		public Vector2 position;

		public PointerEventData(EventSystem eventSystem) { }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}
}
