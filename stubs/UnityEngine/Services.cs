// Stand-in for the Unity engine's services the game scripts call: settings (PlayerPrefs, kept in
// memory), JSON, the log, resources, input, the application, sound, cameras, gizmo drawing and
// the inspector attributes. Sound and gizmos are a renderer's work: they keep what they were last
// asked to do instead.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return _values.ContainsKey(key); }
		public static void DeleteKey(string key) { _values.Remove(key); }
		public static void DeleteAll() { _values.Clear(); }
		public static void Save() { }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { _values[key] = value; }
		public static void SetFloat(string key, float value) { _values[key] = value; }
		public static void SetString(string key, string value) { _values[key] = value; }

		static T Get<T>(string key, T defaultValue)
		{
			return _values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), _options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, _options); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.resources.TryGetValue(path, out Object asset) ? asset : null; }
	}

	public enum KeyCode { Z }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Application
	{
		public static bool isMobilePlatform { get { return false; } }
		/// <summary>The level is not built here: the host built every object. At the next frame
		/// the scripts get OnLevelWasLoaded.</summary>
		public static void LoadLevelAsync(int index) { Engine.pendingLevel = index; }
	}

	/// <summary>A blank placeholder for a sound asset.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>The clip this source played last.</summary>
		public AudioClip lastPlayed { get; private set; }

		public void PlayOneShot(AudioClip sound) { lastPlayed = sound; }
		public void Play()
		{
			lastPlayed = clip;
			isPlaying = true;
		}
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera on the active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera camera in Engine.Find<Camera>())
					if (camera.tag == "MainCamera") return camera;
				return null;
			}
		}
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>The last shape drawn: its kind, centre, size (the radius on each axis for a
		/// sphere) and colour.</summary>
		public static (string kind, Vector3 center, Vector3 size, Color color) last;

		public static void DrawCube(Vector3 center, Vector3 size) { last = ("Cube", center, size, color); }
		public static void DrawWireCube(Vector3 center, Vector3 size) { last = ("WireCube", center, size, color); }
		public static void DrawSphere(Vector3 center, float radius) { last = ("Sphere", center, Vector3.one * radius, color); }
		public static void DrawWireSphere(Vector3 center, float radius) { last = ("WireSphere", center, Vector3.one * radius, color); }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute(int minLines, int maxLines) { }
	}
}
