// Stand-in for the Unity engine, which can't be had here: only the members this game's scripts
// call, and Engine, the host's part: a fixed-step frame loop, messages by name, coroutines,
// pointer events and level loading. There is no renderer, so screen and world points are the same.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f){ return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static float Distance(Vector3 a, Vector3 b){ Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){ return a + (b - a) * t; }
		public override string ToString(){ return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	/// <summary>Kept as Euler angles: nothing here needs more.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z){ return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Object
	{
		internal bool destroyed;

		/// <summary>
		/// Removal happens at once in this stub, together with the object's components, unlike
		/// Unity, which destroys objects at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj){ obj.destroyed = true; obj.Removed(); }
		internal virtual void Removed(){}

		public static T FindObjectOfType<T>() where T : Component
		{
			return GameObject.all.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public Transform transform;

		public GameObject(string name){ this.name = name; all.Add(this); transform = AddComponent<Transform>(); }

		public static GameObject Find(string name){ return all.Find(g => g.name == name); }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Every component that has the method gets the call; none at all is no error.</summary>
		public void SendMessage(string methodName)
		{
			// An object with no receiver gets no log here, unlike Unity's SendMessage, which by
			// default reports an error when no component has the method.
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName);
		}

		internal override void Removed()
		{
			all.Remove(this);
			foreach (Component c in components) c.destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal override void Removed(){ gameObject.components.Remove(this); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine){ Engine.Resume(new Engine.Routine { owner = this, steps = routine }); }
	}

	/// <summary>No parents here, so local and world values are the same.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		public Vector3 localPosition { get { return position; } set { position = value; } }
		/// <summary>
		/// Angles are simply added to the stored Euler angles, unlike Unity, which composes the
		/// rotation as a quaternion in local space.
		/// </summary>
		public void Rotate(Vector3 eulers){ localRotation.eulerAngles = localRotation.eulerAngles + eulers; }
	}

	public class AudioSource : Behaviour
	{
		public void Play(){ Console.WriteLine("sound " + gameObject.name + " plays"); }
		public void Stop(){ Console.WriteLine("sound " + gameObject.name + " stops"); }
	}

	public class ParticleSystem : Component
	{
		public void Play(){ Console.WriteLine("particles " + gameObject.name + " play"); }
	}

	public class Camera
	{
		public static readonly Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position){ return position; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	public static class Input { public static Vector3 mousePosition; }
	/// <summary>
	/// deltaTime is fixed at 0.02 seconds, so 50 frames make one second, unlike Unity, where it is
	/// the measured length of the last frame.
	/// </summary>
	public static class Time { public static float time; public const float deltaTime = 0.02f; }
	public static class Debug { public static void Log(object message){ Console.WriteLine(message); } }
	public static class Application { public static void LoadLevel(int index){ Engine.LoadLevel(index); } }

	/// <summary>The host's side of the engine: the level builders, the frame loop and the pointer.</summary>
	public static class Engine
	{
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Routine> routines = new List<Routine>();
		static GameObject pressed;

		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public float at; }

		internal static void Call(Component c, string name)
		{
			if (c.destroyed) return;
			MethodInfo m;
			if (!methods.TryGetValue((c.GetType(), name), out m))
				methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>Runs a coroutine to its next yield; it stops when its object goes.</summary>
		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (r.owner.destroyed || !r.steps.MoveNext()) return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.at = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		/// <summary>One frame: Start once, then Update, on each enabled MonoBehaviour, then the coroutines that are due.</summary>
		public static void Step()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in live.Where(b => b.enabled && !b.started)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in live.Where(b => b.enabled)) Call(b, "Update");
			foreach (Routine r in routines.Where(r => r.at <= Time.time + 0.001f).ToList()) Resume(r);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Step();
		}

		public static void Press(GameObject target)
		{
			pressed = target;
			Input.mousePosition = target.transform.position;
			target.SendMessage("OnMouseDown");
		}

		public static void MovePointer(Vector3 point)
		{
			Input.mousePosition = point;
			pressed.SendMessage("OnMouseDrag");
		}

		public static void Release()
		{
			pressed.SendMessage("OnMouseUp");
			pressed = null;
		}

		/// <summary>Removes the level's objects and builds the new one; a level with no builder stays empty.</summary>
		public static void LoadLevel(int index)
		{
			foreach (GameObject g in GameObject.all.ToArray()) Object.Destroy(g);
			Action build;
			if (levels.TryGetValue(index, out build)) build();
			Console.WriteLine("level " + index + " loaded");
		}
	}
}
