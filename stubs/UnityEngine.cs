// Plain stand-in for the Unity engine: no rendering, physics or sound. It holds the members the
// scripts call, keeps the scene as a list of objects, and records what happened (forces, sounds,
// GUI texts, InvokeRepeating calls, the level asked for) for the host and the tests to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the original's GameObject with all its components, places the copy in the scene
		/// and returns the copy's counterpart of the original.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component component in source.components)
			{
				copy.components.Add(component.CopyTo(copy));
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			GameObject.scene.Add(copy);
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component) original)];
		}

		public static void Destroy(Object obj)
		{
			GameObject.scene.Remove(obj as GameObject ?? ((Component) obj).gameObject);
		}
	}

	/// <summary>
	/// Every GameObject carries a Transform, Renderer, Rigidbody, Collider and AudioSource.
	/// Only objects in the scene list are found by tag.
	/// </summary>
	public class GameObject : Object
	{
		public static readonly List<GameObject> scene = new List<GameObject>();

		public string tag = "Untagged";

		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			AddComponent<Renderer>();
			AddComponent<Rigidbody>();
			AddComponent<Collider>();
			AddComponent<AudioSource>();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return scene.Find(go => go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return scene.FindAll(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return gameObject.renderer; } }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public AudioSource audio { get { return gameObject.audio; } }

		/// <summary>
		/// A field by field copy of this component, belonging to the given object.
		/// </summary>
		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component) MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Each InvokeRepeating call: the script, the method's name, the first time and the rate.
		/// </summary>
		public static readonly List<Tuple<MonoBehaviour, string, float, float>> invoked = new List<Tuple<MonoBehaviour, string, float, float>>();

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invoked.Add(Tuple.Create(this, methodName, time, repeatRate));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		private Vector3 angles;

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Within360(value.x), Within360(value.y), Within360(value.z)); }
		}

		public Quaternion rotation
		{
			get { return new Quaternion(angles); }
			set { eulerAngles = value.eulerAngles; }
		}

		private static float Within360(float angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = angles + eulers;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public Quaternion(Vector3 eulerAngles)
		{
			this.eulerAngles = eulerAngles;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public static Color black { get { return new Color { a = 1 }; } }
	}

	public class GUISkin : Object
	{
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		public bool useGravity;

		/// <summary>
		/// The sum of the forces given, for the host and tests to read.
		/// </summary>
		public Vector3 force;

		public void AddRelativeForce(Vector3 force)
		{
			this.force = this.force + force;
		}
	}

	public class AudioSource : Component
	{
		public int plays;

		public void Play()
		{
			plays++;
		}

		public void Play(ulong delay)
		{
			plays++;
		}
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindWithTag("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// Orthographic: the screen spans 10 world units above and below the camera's position.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = 10;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x * 2 / Screen.width - 1) * halfWidth, centre.y + (position.y * 2 / Screen.height - 1) * halfHeight, centre.z + position.z);
		}
	}

	public static class Screen
	{
		public static int width = 800;

		public static int height = 600;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;

		public static float timeScale = 1;
	}

	public static class Random
	{
		private static readonly System.Random generator = new System.Random();

		/// <summary>
		/// Draws set by the host or a test; each Range call takes the next one before drawing.
		/// </summary>
		public static readonly Queue<float> next = new Queue<float>();

		/// <summary>
		/// max is excluded; min is returned when max is not above it.
		/// </summary>
		public static int Range(int min, int max)
		{
			if (next.Count > 0)
			{
				return (int) next.Dequeue();
			}
			return max <= min ? min : generator.Next(min, max);
		}

		/// <summary>
		/// Both ends are included.
		/// </summary>
		public static float Range(float min, float max)
		{
			if (next.Count > 0)
			{
				return next.Dequeue();
			}
			return min + (float) generator.NextDouble() * (max - min);
		}
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static readonly HashSet<string> held = new HashSet<string>();

		public static readonly HashSet<string> down = new HashSet<string>();

		public static readonly HashSet<string> up = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKey(string name)
		{
			return held.Contains(name);
		}

		public static bool GetKeyDown(string name)
		{
			return down.Contains(name);
		}

		public static bool GetKeyUp(string name)
		{
			return up.Contains(name);
		}
	}

	public static class Application
	{
		/// <summary>
		/// The level asked for by LoadLevel, or -1; the host loads it at the end of the frame.
		/// </summary>
		public static int levelToLoad = -1;

		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}
	}

	/// <summary>
	/// An in-memory store; missing keys read as 0 or "".
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) ? (int) value : 0;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) ? (string) value : "";
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Draws nothing. Each text drawn this frame is kept in texts; Button returns true for the
	/// clicked caption, and a TextArea with a maxLength returns what was typed into the field
	/// that follows the label drawn just before it.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static Color color;

		public static readonly List<string> texts = new List<string>();

		public static string clicked;

		public static readonly Dictionary<string, string> typed = new Dictionary<string, string>();

		private static string lastLabel;

		public static void Label(Rect position, string text)
		{
			texts.Add(text);
			lastLabel = text.Trim();
		}

		public static bool Button(Rect position, string text)
		{
			texts.Add(text);
			return clicked != null && clicked == text.Trim();
		}

		public static string TextArea(Rect position, string text)
		{
			return TextArea(position, text, int.MaxValue);
		}

		public static string TextArea(Rect position, string text, int maxLength)
		{
			string typedText;
			if (lastLabel != null && typed.TryGetValue(lastLabel, out typedText))
			{
				text = typedText;
			}
			lastLabel = null;
			text = text ?? "";
			if (text.Length > maxLength)
			{
				text = text.Substring(0, maxLength);
			}
			texts.Add(text);
			return text;
		}
	}
}
