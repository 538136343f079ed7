// A plain stand-in for the Unity engine, not Unity: the members that the game's scripts call,
// with the behaviour they expect, plus the Engine class through which the console host
// (example/) loads levels, runs frames and sends mouse events. Nothing is drawn; physics is
// only a falling body that touches boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }

		/// <summary>Clones a GameObject with copies of its components (not its children).</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.SetActive(source.activeSelf);
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour m)
					m.started = false;
				clone.components.Add(copy);
			}
			return clone;
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		/// <summary>Only an active object of the loaded level is found.</summary>
		public static GameObject Find(string name)
		{
			// Only a whole-name match is found here, unlike Unity, which also takes a path with
			// '/' and walks the hierarchy.
			return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>Calls the method of that name on each script, with the value where it takes one.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (!Engine.Send(this, methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	/// <summary>2D composition: world = parent position + parent z-rotation × (parent scale × local).</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting it keeps the world position, angle and scale.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position, worldScale = lossyScale;
				float angle = rotation.eulerAngles.z;
				parentTransform = value;
				position = worldPosition;
				localRotation = Quaternion.Euler(0, 0, angle - ParentAngle);
				Vector3 parentScale = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
				localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
			}
		}

		float ParentAngle { get { return parent == null ? 0 : parent.rotation.eulerAngles.z; } }
		internal Vector3 lossyScale { get { return parent == null ? localScale : Scale(parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get
			{
				if (parent == null)
					return localPosition;
				Vector3 scaled = Scale(parent.lossyScale, localPosition);
				return parent.position + Turn(scaled, ParentAngle);
			}
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 turned = Turn(value - parent.position, -ParentAngle), scale = parent.lossyScale;
				localPosition = new Vector3(turned.x / scale.x, turned.y / scale.y, turned.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(0, 0, localRotation.eulerAngles.z + ParentAngle); }
			set { localRotation = Quaternion.Euler(0, 0, value.eulerAngles.z - ParentAngle); }
		}

		public void Rotate(Vector3 eulers)
		{
			Vector3 angles = localRotation.eulerAngles;
			localRotation = Quaternion.Euler(angles.x + eulers.x, angles.y + eulers.y, angles.z + eulers.z);
		}

		static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double r = degrees * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	/// <summary>Holds Euler angles; the engine's rotations are about z.</summary>
	public struct Quaternion
	{
		Vector3 angles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { angles = new Vector3(x, y, z) }; }
		public Vector3 eulerAngles { get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); } }
		static float Wrap(float a) { return (a % 360 + 360) % 360; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		/// <summary>Both ends can come out.</summary>
		public static float Range(float min, float max) { return min + (max - min) * generator.Next(int.MaxValue) / (int.MaxValue - 1f); }
		/// <summary>The upper end never comes out.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>The level is swapped at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
	}

	public static class Screen { public static bool fullScreen = true; }

	public static class Cursor { public static bool visible = true; }

	/// <summary>The host sets the mouse position; one screen unit is one world unit.</summary>
	public static class Input { public static Vector3 mousePosition; }

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active object with any Camera is taken here, unlike Unity, which looks for an
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
		/// <summary>
		/// The position is returned unchanged here, unlike Unity, which converts it through the
		/// camera's projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public class Renderer : Component { public int sortingOrder; }

	public class AudioSource : Behaviour
	{
		bool playing;
		double startTime;
		public bool loop;
		/// <summary>There are no clips here; each sound lasts a second.</summary>
		const float clipLength = 1;

		/// <summary>Plays for the clip's length, or until stopped when it loops.</summary>
		public bool isPlaying { get { return playing && (loop || Engine.time - startTime < clipLength); } }
		public void Play() { playing = true; startTime = Engine.time; }
		public void Stop() { playing = false; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = new Color(1, 1, 1, 1);
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying never turns false again in this stub, and there is no Stop; in Unity, a system
		/// that does not loop stops playing once its duration ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		internal float fallSpeed;
	}

	public class CircleCollider2D : Component { public float radius = 0.5f; }

	public class BoxCollider : Component { public Vector3 size = new Vector3(1, 1, 1); }

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	/// <summary>The engine's part that the host drives: the loaded level's objects, levels and frames.</summary>
	public static class Engine
	{
		public const float deltaTime = 1 / 60f;
		const float gravity = -9.81f;
		internal static double time;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static int pendingLevel = -1;
		static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
		}

		/// <summary>The set-up that builds the level of that index when it is loaded.</summary>
		public static void Register(int index, Action setUp) { levels[index] = setUp; }

		/// <summary>Any object of the loaded level, active or not.</summary>
		public static GameObject FindAny(string name) { return scene.FirstOrDefault(g => g.name == name); }

		public static void Load(int index)
		{
			if (!levels.ContainsKey(index))
			{
				Debug.Log("no level " + index);
				return;
			}
			foreach (var g in scene)
				g.destroyed = true;
			scene.Clear();
			routines.Clear();
			contacts.Clear();
			Application.loadedLevel = index;
			levels[index]();
			Debug.Log("level " + index + " loaded");
		}

		/// <summary>Starts, updates, resumes coroutines, moves falling bodies, then destroys and swaps levels.</summary>
		public static void Frame()
		{
			time += deltaTime;
			var scripts = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled).ToList();
			foreach (var script in scripts.Where(m => !m.started && m.gameObject.activeInHierarchy))
			{
				script.started = true;
				Call(script, "Start", null);
			}
			foreach (var script in scripts.Where(m => m.gameObject.activeInHierarchy))
				Call(script, "Update", null);
			foreach (var routine in routines.ToList())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (time >= routine.resumeAt - 1e-6)
					Advance(routine);
			}
			// Falling runs here after Update and the coroutines, while Unity runs its physics step
			// and collision messages before Update.
			Fall();
			foreach (var o in destroyQueue.ToList())
			{
				o.destroyed = true;
				if (o is Component c)
					c.gameObject.components.Remove(c);
				else
					scene.Remove((GameObject)o);
			}
			destroyQueue.Clear();
			if (pendingLevel >= 0)
			{
				int index = pendingLevel;
				pendingLevel = -1;
				Load(index);
			}
		}

		/// <summary>Calls the method of that name on each of the object's scripts; false when none has it.</summary>
		public static bool Send(GameObject target, string methodName, object value)
		{
			bool received = false;
			foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
				received |= Call(script, methodName, value);
			return received;
		}

		static bool Call(MonoBehaviour script, string methodName, object value)
		{
			var key = (script.GetType(), methodName);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName);
			if (method == null)
				return false;
			object result = method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			if (result is IEnumerator routine)
				StartCoroutine(script, routine);
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		/// <summary>Runs to the next yield: null waits a frame, WaitForSeconds waits game time.</summary>
		static void Advance(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			var wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = time + (wait == null ? deltaTime / 2 : wait.seconds);
		}

		/// <summary>A body that isn't kinematic falls; its circle's first touch of a box is sent as OnCollisionEnter2D.</summary>
		static void Fall()
		{
			var boxes = scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null).ToList();
			foreach (var body in scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic).ToList())
			{
				body.fallSpeed += gravity * deltaTime;
				body.transform.position = body.transform.position + new Vector3(0, body.fallSpeed * deltaTime, 0);
				var circle = body.GetComponent<CircleCollider2D>();
				if (circle == null)
					continue;
				foreach (var box in boxes.Where(b => b.gameObject != body.gameObject))
				{
					if (!Touches(circle, box))
						contacts.Remove((circle, box));
					else if (contacts.Add((circle, box)))
						Send(body.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = box.gameObject });
				}
			}
		}

		static bool Touches(CircleCollider2D circle, BoxCollider box)
		{
			Vector3 centre = circle.transform.position, boxCentre = box.transform.position, circleScale = circle.transform.lossyScale, boxScale = box.transform.lossyScale;
			float radius = circle.radius * Math.Max(Math.Abs(circleScale.x), Math.Abs(circleScale.y));
			float halfWidth = box.size.x * Math.Abs(boxScale.x) / 2, halfHeight = box.size.y * Math.Abs(boxScale.y) / 2;
			float dx = Math.Max(Math.Abs(centre.x - boxCentre.x) - halfWidth, 0), dy = Math.Max(Math.Abs(centre.y - boxCentre.y) - halfHeight, 0);
			return dx * dx + dy * dy <= radius * radius;
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>s3_build imports this namespace and uses none of its types; this only lets the import resolve.</summary>
	internal class Placeholder { }
}
