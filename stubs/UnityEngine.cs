// Stand-in for the Unity engine (UnityEngine), written for this game's scripts and the console host:
// objects and components, the frame loop (Start, Update, coroutines, mouse messages), SendMessage,
// Destroy at the end of the frame, scene loading through the host's table, and an event log.
// A plain stand-in, not Unity: a transform's world position is its parent's world position plus
// its localPosition; a parent's rotation and scale are not applied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>
		/// Any string is accepted as a tag, both here and in FindGameObjectsWithTag; Unity throws
		/// for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			// Takes the first object created with exactly this name; unlike Unity, a slash is not
			// read as a hierarchy path.
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(behaviour, methodName);
			if (!received) Engine.Log("error SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<KeyValuePair<IEnumerator, int>> routines = new List<KeyValuePair<IEnumerator, int>>();

		/// <summary>
		/// Returns nothing here, whereas Unity returns a Coroutine; as in Unity, the routine runs
		/// to its first yield at once.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Advance(this, routine);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public int childCount => children.Count;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>Plays for its length in game time, then stops.</summary>
	public class AudioSource : Behaviour
	{
		public float length = 1f;
		float endTime = -1f;
		public bool isPlaying => Time.time < endTime;

		public void Play()
		{
			endTime = Time.time + length;
			Engine.Log("sound " + name);
		}

		public void Stop()
		{
			endTime = -1f;
			Engine.Log("sound " + name + " stopped");
		}
	}

	/// <summary>Plays for its duration in game time, then stops.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		float endTime = -1f;
		public bool isPlaying => Time.time < endTime;

		public void Play()
		{
			endTime = Time.time + duration;
			Engine.Log("particles " + name);
		}

		public void Stop()
		{
			endTime = -1f;
		}
	}

	public class BoxCollider : Component
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	/// <summary>One orthographic camera on a 1280x720 screen, 100 pixels a world unit, world (0, 0) at the centre.</summary>
	public class Camera
	{
		public const float Width = 1280f, Height = 720f, PixelsPerUnit = 100f;
		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			return new Vector3((point.x - Width / 2) / PixelsPerUnit, (point.y - Height / 2) / PixelsPerUnit, point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			return new Vector3(point.x * PixelsPerUnit + Width / 2, point.y * PixelsPerUnit + Height / 2, point.z);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyUp(KeyCode key)
		{
			return Engine.keyUp == key;
		}
	}

	public enum ScreenOrientation
	{
		LandscapeLeft
	}

	public static class Screen
	{
		public static bool fullScreen = true;
		public static ScreenOrientation orientation;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL(string url)
		{
			Engine.Log("open " + url);
		}

		public static void Quit()
		{
			Engine.Log("quit");
			Engine.Quitting = true;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			// Never returns max, since NextDouble stays below 1; Unity's float Range can return
			// max.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at 1/60 s, and time is the frame count over 60; Unity measures both from real
		/// time.
		/// </summary>
		public static float deltaTime { get; internal set; } = 1f / Engine.FramesPerSecond;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The driving surface for the host and the tests (not Unity's API): the scene table, a frame
	/// step, the pointer and keys, and the event log.
	/// </summary>
	public static class Engine
	{
		public const int FramesPerSecond = 60;
		/// <summary>Scene builders by build index.</summary>
		public static Action[] Scenes = new Action[0];
		public static readonly List<string> Events = new List<string>();
		public static Action<string> Logged;
		public static bool Quitting;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly HashSet<Object> doomed = new HashSet<Object>();
		internal static int? pendingLevel;
		internal static KeyCode? keyUp;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int frame;
		static GameObject pressed;
		static string pointerMessage;

		public static void Log(string line)
		{
			Events.Add(line);
			Logged?.Invoke(line);
		}

		/// <summary>Empties the world and sets the clock back to 0.</summary>
		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			doomed.Clear();
			Events.Clear();
			pendingLevel = null;
			keyUp = null;
			pressed = null;
			Quitting = false;
			frame = 0;
			Time.time = 0f;
		}

		/// <summary>Destroys every object and builds scene index now.</summary>
		public static void Load(int index)
		{
			objects.Clear();
			behaviours.Clear();
			doomed.Clear();
			pressed = null;
			Scenes[index]();
			Log("level " + index);
		}

		public static void PointerDown(GameObject target)
		{
			pressed = target;
			pointerMessage = "OnMouseDown";
			Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		}

		public static void PointerMove(float x, float y)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f));
		}

		public static void PointerUp()
		{
			pointerMessage = "OnMouseUp";
		}

		public static void KeyUp(KeyCode key)
		{
			keyUp = key;
		}

		/// <summary>One frame: mouse messages, Start, Update, coroutines, then the end of the frame.</summary>
		public static void Step()
		{
			frame++;
			Time.time = (float)frame / FramesPerSecond;
			if (pressed != null)
			{
				// OnMouseDown goes to the pressed object whether or not it has a collider; Unity
				// sends it only to an object with a collider under the cursor.
				foreach (MonoBehaviour behaviour in pressed.components.OfType<MonoBehaviour>().ToList())
					Call(behaviour, pointerMessage);
				if (pointerMessage == "OnMouseUp") pressed = null;
				pointerMessage = "OnMouseDrag";
			}
			List<MonoBehaviour> live = behaviours.ToList();
			// Start runs for disabled behaviours too; Unity calls it only once a script is
			// enabled.
			foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in live.Where(b => b.enabled))
				Call(behaviour, "Update");
			foreach (MonoBehaviour behaviour in behaviours.ToList())
			{
				foreach (KeyValuePair<IEnumerator, int> routine in behaviour.routines.Where(r => r.Value <= frame).ToList())
				{
					behaviour.routines.Remove(routine);
					Advance(behaviour, routine.Key);
				}
			}
			foreach (Object obj in doomed.ToList())
				Remove(obj);
			doomed.Clear();
			keyUp = null;
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				Load(level);
			}
		}

		static void Remove(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				gameObject.transform.parent?.children.Remove(gameObject.transform);
				foreach (Transform child in gameObject.transform.children.ToList())
					Remove(child.gameObject);
				objects.Remove(gameObject);
				foreach (Component component in gameObject.components)
					behaviours.Remove(component as MonoBehaviour);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				behaviours.Remove(component as MonoBehaviour);
			}
		}

		internal static void Advance(MonoBehaviour behaviour, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Error(behaviour, routine.GetType().Name.Split('<', '>')[1], e);
				return;
			}
			float seconds = routine.Current is WaitForSeconds wait ? wait.seconds : 0f;
			int frames = Math.Max(1, (int)Math.Ceiling(seconds * FramesPerSecond - 0.001f));
			behaviour.routines.Add(new KeyValuePair<IEnumerator, int>(routine, frame + frames));
		}

		/// <summary>Calls a method without arguments by name; false where the behaviour has none.</summary>
		internal static bool Call(MonoBehaviour behaviour, string methodName)
		{
			Type type = behaviour.GetType();
			string key = type.FullName + "." + methodName;
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			if (method == null) return false;
			try
			{
				method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Error(behaviour, methodName, e.InnerException);
			}
			return true;
		}

		static void Error(MonoBehaviour behaviour, string methodName, Exception e)
		{
			Log("error " + behaviour.GetType().Name + "." + methodName + ": " + e.GetType().Name + ": " + e.Message);
		}
	}
}
