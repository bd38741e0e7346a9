// Stand-in for Unity's engine (not Unity itself): the static services the game's scripts call. Time
// advances by the engine's fixed frame time; input, screen size and saved settings are set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum KeyCode { Escape }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get { return time; } }
		public static float timeSinceLevelLoad { get { return time; } }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>Set by the host for one frame when the back key is released.</summary>
		public static bool escapeReleased;
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Escape && escapeReleased; }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate;
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void Quit() { Engine.quitRequested = true; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			return Engine.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}
	}

	/// <summary>Saved settings, kept for the run; a key of the other kind reads 0, as in Unity.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { object value; return values.TryGetValue(key, out value) && value is int ? (int)value : 0; }
		public static float GetFloat(string key) { object value; return values.TryGetValue(key, out value) && value is float ? (float)value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}
}
