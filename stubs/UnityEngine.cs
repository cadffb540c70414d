// Stand-in for the Unity engine: only the members the menu scripts call, with Unity's life cycle
// (Awake, OnEnable, OnDisable, Start, Update, Invoke) driven by the host through Engine.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class ScriptableObject : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material[] materials;
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add (behaviour);
				if (activeSelf)
				{
					behaviour.Enable (true);
				}
			}
			return component;
		}

		/// <summary>
		/// Awake on the first activation, then OnEnable; OnDisable on deactivation.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			activeSelf = value;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
			{
				behaviour.Enable (value);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		private bool awoken;
		internal bool started;

		internal void Enable(bool value)
		{
			if (value && !awoken)
			{
				awoken = true;
				Engine.Call (this, "Awake");
			}
			Engine.Call (this, value ? "OnEnable" : "OnDisable");
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add (Tuple.Create (Engine.time + time, this, methodName));
		}
	}

	/// <summary>
	/// The host's side of the stand-in: frames, and unloading the scene.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>> ();
		internal static float time;

		internal static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
			{
				info.Invoke (behaviour, null);
			}
		}

		/// <summary>
		/// Advances the clock, then runs the due invokes, Start for behaviours not started yet and
		/// Update, on active objects only.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			time += seconds;
			foreach (var due in invokes.Where (i => i.Item1 <= time).ToList ())
			{
				invokes.Remove (due);
				if (due.Item2.gameObject.activeSelf)
				{
					Call (due.Item2, due.Item3);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeSelf && !b.started).ToList ())
			{
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeSelf).ToList ())
			{
				Call (behaviour, "Update");
			}
		}

		/// <summary>
		/// Unloads the scene: every object is deactivated and forgotten.
		/// </summary>
		public static void Clear()
		{
			foreach (MonoBehaviour behaviour in behaviours.ToList ())
			{
				behaviour.gameObject.SetActive (false);
			}
			behaviours.Clear ();
			invokes.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Where the save file lives; a setting, so tests can point it at a folder of their own.
		/// </summary>
		public static string persistentDataPath = Path.Combine (AppContext.BaseDirectory, "PersistentData");
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static void SetString(string key, string value)
		{
			values [key] = value;
		}

		public static void SetInt(string key, int value)
		{
			values [key] = value;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue (key, out object value) ? (string)value : "";
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue (key, out object value) ? (int)value : 0;
		}
	}

	/// <summary>
	/// Assets under Resources/ in the build output: Name.json read into a new instance of the asked
	/// type (public fields; a string in a field of an Object type is that asset's path), Name.png
	/// as a Sprite or Texture. One path gives one object.
	/// </summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();
		private static readonly string root = Path.Combine (AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object
		{
			return Load (path, typeof (T)) as T;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Directory.GetFiles (Path.Combine (root, path), "*.json").OrderBy (f => f, StringComparer.Ordinal)
				.Select (f => Load<T> (path + "/" + Path.GetFileNameWithoutExtension (f))).ToArray ();
		}

		private static Object Load(string path, Type type)
		{
			if (loaded.TryGetValue (path, out Object asset))
			{
				return asset;
			}
			string file = Path.Combine (root, path);
			if (!File.Exists (file + ".json") && !File.Exists (file + ".png"))
			{
				return null;
			}
			asset = (Object)Activator.CreateInstance (type);
			asset.name = Path.GetFileName (path);
			loaded [path] = asset;
			if (File.Exists (file + ".json"))
			{
				Fill (asset, JsonDocument.Parse (File.ReadAllText (file + ".json")).RootElement);
			}
			return asset;
		}

		private static void Fill(object target, JsonElement json)
		{
			foreach (JsonProperty property in json.EnumerateObject ())
			{
				FieldInfo field = target.GetType ().GetField (property.Name);
				field.SetValue (target, Read (property.Value, field.FieldType));
			}
		}

		private static object Read(JsonElement json, Type type)
		{
			if (typeof (Object).IsAssignableFrom (type))
			{
				return Load (json.GetString (), type);
			}
			if (type.IsEnum)
			{
				return Enum.Parse (type, json.GetString ());
			}
			if (type.IsPrimitive || type == typeof (string))
			{
				return json.Deserialize (type);
			}
			object value = Activator.CreateInstance (type);
			if (value is IList list)
			{
				foreach (JsonElement element in json.EnumerateArray ())
				{
					list.Add (Read (element, type.GetGenericArguments () [0]));
				}
			}
			else
			{
				Fill (value, json);
			}
			return value;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// No scenes exist here: the name is logged and kept.
		/// </summary>
		public static string loadedScene;

		public static void LoadScene(string sceneName)
		{
			loadedScene = sceneName;
			Debug.Log ("Scene loaded: " + sceneName);
		}
	}
}
