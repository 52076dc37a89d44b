// Stand-in for the Unity engine: objects, components, their messages and the frames, plain enough for
// the game's scripts to build and run here. No rendering, physics, sound output or editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's objects, components, messages and frame loop; a destroyed object
	/// compares equal to null through == and !=, as in Unity.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// A destroyed object equals null, as the engine's objects do.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			// Plain reference equality here, so a destroyed object does not Equals null, unlike
			// Unity, whose Equals treats it as null just as == does.
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		private static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.destroyed;
		}

		/// <summary>
		/// Takes effect at the end of the frame, or after t seconds of game time.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroys.Add((obj, Engine.time + t));
		}

		public static void DestroyImmediate(Object obj)
		{
			obj.DestroyNow();
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		internal Object Clone()
		{
			return (Object) MemberwiseClone();
		}

		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			var copy = original.Copy(parent);
			if (copy.activeInHierarchy) copy.Wake();
			return copy;
		}

		public static T[] FindObjectsOfType<T>()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();
		public readonly Transform transform = new RectTransform();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// The first live object of that name that is active in the hierarchy, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			// Switching an object off sends no OnDisable to its behaviours here, unlike Unity.
			activeSelf = value;
			if (activeInHierarchy) Wake();
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T) AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the components that [RequireComponent] names first; UnityEvent fields are never null.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (var require in type.GetCustomAttributes<RequireComponent>(true))
			{
				foreach (var required in require.types)
				{
					if (!components.Any(required.IsInstanceOfType)) AddComponent(required);
				}
			}

			var component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (typeof(UnityEventBase).IsAssignableFrom(field.FieldType) && field.GetValue(component) == null)
				{
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
				}
			}

			components.Add(component);
			if (activeInHierarchy) (component as Behaviour)?.Wake();
			return component;
		}

		/// <summary>
		/// Awake once, then OnEnable, for each behaviour and active child, while this stays active.
		/// </summary>
		internal void Wake()
		{
			foreach (var behaviour in GetComponents<Behaviour>())
			{
				if (!activeInHierarchy) return;
				behaviour.Wake();
			}

			foreach (var child in transform.children.ToArray())
			{
				if (child.gameObject.activeSelf && activeInHierarchy) child.gameObject.Wake();
			}
		}

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name + "(Clone)") { activeSelf = activeSelf };
			copy.transform.position = transform.position;
			foreach (var component in components.Skip(1))
			{
				var clone = (Component) component.Clone();
				clone.gameObject = copy;
				if (clone is Behaviour behaviour) behaviour.awoken = false;
				copy.components.Add(clone);
			}

			copy.transform.SetParent(parent);
			foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			// No OnDisable or OnDestroy is sent before the object goes here, unlike Unity.
			foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (var component in components) component.destroyed = true;
			destroyed = true;
			transform.SetParent(null);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;
		internal bool awoken;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				// Disabling sends no OnDisable here, unlike Unity.
				var enabling = value && !_enabled;
				_enabled = value;
				if (enabling && awoken && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable");
			}
		}

		public bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.Send(this, "Awake");
			}

			if (isActiveAndEnabled) Engine.Send(this, "OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs to its first yield now, then advances once a frame; it ends with its owner.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}
	}

	public class ScriptableObject : Object
	{
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;

		internal void Step()
		{
			try
			{
				if (routine.MoveNext())
				{
					// Any yielded value other than WaitForSeconds, even a nested coroutine,
					// resumes on the next frame here; Unity waits for a nested coroutine to
					// finish.
					resumeAt = Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
					return;
				}
			}
			catch (Exception exception)
			{
				Debug.LogException(exception);
			}

			Engine.coroutines.Remove(this);
		}
	}

	/// <summary>
	/// World positions only: nothing moves a parent under its children.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;

		public Transform parent { get; private set; }

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove(this);
				Engine.changed.Add(parent);
			}

			parent = newParent;
			if (parent != null)
			{
				parent.children.Add(this);
				Engine.changed.Add(parent);
			}
		}

		public int GetSiblingIndex()
		{
			return parent == null ? 0 : parent.children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			parent.children.Remove(this);
			parent.children.Insert(Math.Min(index, parent.children.Count), this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	/// <summary>
	/// The stand-in's own player loop: the start runs the frames with RunFrame.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 1f / 60f;
		public static float time;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<Transform> changed = new HashSet<Transform>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// One frame: Update on every active behaviour, then the coroutines, then the due destroys and
		/// the layouts whose children changed.
		/// </summary>
		public static void RunFrame()
		{
			time += frameTime;
			foreach (var behaviour in Object.FindObjectsOfType<Behaviour>())
			{
				// Start is never sent here, whereas Unity calls it once before a behaviour's first
				// Update.
				if (behaviour != null && behaviour.isActiveAndEnabled) Send(behaviour, "Update");
			}

			foreach (var coroutine in coroutines.ToArray())
			{
				// A coroutine stops here only when its owner is destroyed; Unity also stops it
				// when the owner's object is deactivated.
				if (coroutine.owner == null) coroutines.Remove(coroutine);
				else if (time >= coroutine.resumeAt) coroutine.Step();
			}

			foreach (var due in destroys.Where(d => d.due <= time).ToArray())
			{
				destroys.Remove(due);
				if (!ReferenceEquals(due.obj, null)) due.obj.DestroyNow();
			}

			var layouts = changed.ToArray();
			changed.Clear();
			foreach (var parent in layouts)
			{
				var group = parent.GetComponent<HorizontalLayoutGroup>();
				if (group == null || !group.isActiveAndEnabled) continue;
				try
				{
					group.SetLayoutVertical();
				}
				catch (Exception exception)
				{
					Debug.LogException(exception);
				}
			}
		}

		/// <summary>
		/// Calls the behaviour's message method whatever its access; an exception is logged.
		/// </summary>
		internal static void Send(Behaviour target, string message)
		{
			var key = (target.GetType(), message);
			if (!messages.TryGetValue(key, out var method))
			{
				var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				messages[key] = method = key.Item1.GetMethod(message, flags, null, Type.EmptyTypes, null);
			}

			try
			{
				method?.Invoke(target, null);
			}
			catch (TargetInvocationException exception)
			{
				Debug.LogException(exception.InnerException);
			}
		}
	}
}
