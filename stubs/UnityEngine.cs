// A plain stand-in for the Unity engine, the host that these scripts were written for. It is not Unity:
// it keeps the scene's objects, calls Awake, Start and Update, runs coroutines and tweens frame by frame
// (Engine.Run), and loads scenes from builders that the host puts in SceneManager.scenesInBuildSettings.
// Transform.position adds up the parents' positions only: parents' rotation and scale are left out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object FindObjectOfType(Type type)
		{
			return Engine.Live().FirstOrDefault(type.IsInstanceOfType);
		}

		public static T FindObjectOfType<T>() where T : Object { return Engine.Live().OfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object { return Engine.Live().OfType<T>().ToArray(); }

		public static T Instantiate<T>(T original) where T : Object
		{
			// Copies only the name and the local position, rotation and scale into a new root
			// object with no other components or children, unlike Unity, which clones the whole
			// object with its components and children and names it with (Clone) added.
			Transform from = original as Transform ?? (original as GameObject).transform;
			GameObject copy = new GameObject(from.gameObject.name);
			copy.transform.localPosition = from.localPosition;
			copy.transform.localRotation = from.localRotation;
			copy.transform.localScale = from.localScale;
			return (T)(original is Transform ? (Object)copy.transform : copy);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag: Awake of an object first activated waits for the next frame's Awaken
		/// here, where Unity calls it at once, and no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive(bool state) { activeSelf = state; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			// Copies the name once, so renaming the object later leaves its components' names
			// behind, unlike Unity, where a component's name is always its object's name.
			component.name = name;
			components.Add(component);
			Engine.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform child in t.children) Collect(child, includeInactive, found);
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 eulerAngles
		{
			// Gives the local angles and ignores the parents' rotation, unlike Unity, where
			// eulerAngles is the world rotation.
			get { return localEulerAngles; }
			set { localEulerAngles = value; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		/// <summary>Rotates around z, then x, then y, as Unity does; angles in degrees.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double h = Math.PI / 360;
			float sx = (float)Math.Sin(x * h), cx = (float)Math.Cos(x * h);
			float sy = (float)Math.Sin(y * h), cy = (float)Math.Cos(y * h);
			float sz = (float)Math.Sin(z * h), cz = (float)Math.Cos(z * h);
			return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz,
				cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}

		public Vector3 eulerAngles
		{
			get
			{
				double ax = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				double ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// Never returns max, since NextDouble stays below one, unlike Unity's float Range, which
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The stand-in's own frame loop: what Unity's player does between frames.</summary>
	public static class Engine
	{
		public static float time;
		static List<Component> scene = new List<Component>();
		static List<MonoBehaviour> unawoken = new List<MonoBehaviour>();
		static List<(MonoBehaviour owner, IEnumerator routine, float wakeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		static bool inFrame;

		internal static IEnumerable<Component> Live() { return scene.Where(c => c.gameObject.activeInHierarchy); }

		internal static void Add(Component component)
		{
			scene.Add(component);
			if (component is MonoBehaviour mono)
			{
				unawoken.Add(mono);
				if (inFrame) Awaken();
			}
		}

		/// <summary>Runs frames of 1/60 s for the given time.</summary>
		public static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
			{
				time += 1 / 60f;
				inFrame = true;
				Awaken();
				foreach (MonoBehaviour mono in Ready())
				{
					if (!mono.started)
					{
						mono.started = true;
						Call(mono, "Start");
					}
				}
				foreach (MonoBehaviour mono in Ready()) Call(mono, "Update");
				foreach (var co in coroutines.ToArray())
				{
					if (time >= co.wakeAt && coroutines.Remove(co)) Step(co.owner, co.routine);
				}
				DG.Tweening.DOTween.Step(1 / 60f);
				inFrame = false;
				SceneManagement.SceneManager.LoadPending();
			}
		}

		internal static void Load(Action builder)
		{
			foreach (Component component in scene)
			{
				component.destroyed = true;
				component.gameObject.destroyed = true;
			}
			scene.Clear();
			unawoken.Clear();
			coroutines.Clear();
			DG.Tweening.DOTween.tweens.Clear();
			builder();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) { Step(owner, routine); }

		static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add((owner, routine, time + (wait == null ? 0 : wait.seconds)));
			}
		}

		static void Awaken()
		{
			foreach (MonoBehaviour mono in unawoken.ToArray())
			{
				if (mono.gameObject.activeInHierarchy && unawoken.Remove(mono))
				{
					mono.awoken = true;
					Call(mono, "Awake");
				}
			}
		}

		static MonoBehaviour[] Ready()
		{
			return Live().OfType<MonoBehaviour>().Where(m => m.awoken && m.enabled).ToArray();
		}

		static void Call(MonoBehaviour mono, string method)
		{
			if (mono.destroyed) return;
			mono.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(mono, null);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		/// <summary>The stand-in's own: one builder a build index, put here by the host.</summary>
		public static List<Action> scenesInBuildSettings = new List<Action>();
		static int active = -1, pending = -1;

		public static int sceneCountInBuildSettings { get { return scenesInBuildSettings.Count; } }

		public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }

		/// <summary>Loads at the end of the frame, as Unity does.</summary>
		public static void LoadScene(int buildIndex) { pending = buildIndex; }

		internal static void LoadPending()
		{
			if (pending < 0) return;
			active = pending;
			pending = -1;
			Engine.Load(scenesInBuildSettings[active]);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color;
	}
}
