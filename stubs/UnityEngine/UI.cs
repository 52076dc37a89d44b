// Stand-in for the Unity engine: the UI, events, pointer handlers and scene loading that the game's
// scripts use. Nothing is drawn; the start sends the pointer's events and gives the scene's builder.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		private float _value;
		public float minValue;
		public float maxValue = 1f;

		/// <summary>
		/// Kept between minValue and maxValue.
		/// </summary>
		public float value
		{
			get { return _value; }
			set { _value = Math.Min(Math.Max(value, minValue), maxValue); }
		}
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
		public bool raycastTarget = true;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class HorizontalLayoutGroup : MonoBehaviour
	{
		public float spacing;

		/// <summary>
		/// Places the children in a row from the group's position, spacing apart.
		/// </summary>
		public virtual void SetLayoutVertical()
		{
			var start = transform.position;
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).position = new Vector3(start.x + i * spacing, start.y, start.z);
			}
		}
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.MonoBehaviour
	{
		public string text;

		public void SetText(string sourceText, bool syncTextInputBox = true)
		{
			text = sourceText;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
	}

	public class UnityEvent : UnityEventBase
	{
		private UnityAction calls;

		public void AddListener(UnityAction call)
		{
			calls += call;
		}

		public void Invoke()
		{
			calls?.Invoke();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		private UnityAction<T0> calls;

		public void AddListener(UnityAction<T0> call)
		{
			calls += call;
		}

		public void Invoke(T0 arg0)
		{
			calls?.Invoke(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerEnterHandler : IEventSystemHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler : IEventSystemHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public interface IBeginDragHandler : IEventSystemHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}

	public interface IDropHandler : IEventSystemHandler
	{
		void OnDrop(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static Scene active;

		/// <summary>
		/// The stand-in's own: the builder that loading a scene of this name runs.
		/// </summary>
		public static void AddScene(string name, Action build)
		{
			builders[name] = build;
		}

		/// <summary>
		/// Destroys every object of the scene and builds it again; static fields keep their values.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			foreach (var gameObject in Engine.objects.ToArray()) gameObject.DestroyNow();
			active = new Scene { name = sceneName };
			builders[sceneName]();
		}

		public static Scene GetActiveScene()
		{
			return active;
		}
	}
}

namespace UnityEngine.Serialization
{
	public sealed class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName)
		{
		}
	}
}
