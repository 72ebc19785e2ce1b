// Stand-in for the Unity engine's services the scripts call (time, input, saved settings, scene
// loading, logging, immediate-mode GUI, audio, animation, rendering): plain work, no device.
// What only the host does (stepping frames, holding keys, pressing buttons) is in UnityEngine.Host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static bool GetKey(KeyCode key) { return Host.held.Contains(key); }
		// True only in the first frame the key is held.
		public static bool GetKeyDown(KeyCode key) { return Host.held.Contains(key) && !Host.heldBefore.Contains(key); }
		public static Vector3 acceleration { get { return Host.Acceleration; } }
	}

	// Saved settings, kept in the JSON file Host.PrefsPath, so that a later run reads what Save wrote.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs {
			get {
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(Host.PrefsPath))
					foreach (var p in JsonDocument.Parse(File.ReadAllText(Host.PrefsPath)).RootElement.EnumerateObject())
						prefs[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
				return prefs;
			}
		}

		internal static void Forget() { prefs = null; }
		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static string GetString(string key) { return Prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static void Save() { File.WriteAllText(Host.PrefsPath, JsonSerializer.Serialize(Prefs)); }
	}

	// Scenes are not loaded here: a load is recorded in Host.LevelAsked and printed, and, as in the
	// engine, loadedLevel and loadedLevelName change at the end of the frame. Host.SceneNames is the
	// build order.
	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(int index) { Load(index, index >= 0 && index < Host.SceneNames.Length ? Host.SceneNames[index] : ""); }
		public static void LoadLevel(string name) { Load(Array.IndexOf(Host.SceneNames, name), name); }

		static void Load(int index, string name) {
			Host.LevelAsked = (index, name);
			Host.loading = true;
			Host.Log.WriteLine("LoadLevel " + index + " \"" + name + "\"");
		}

		public static AsyncOperation LoadLevelAsync(int index) {
			LoadLevel(index);
			var op = new AsyncOperation();
			Host.loads.Add(op);
			return op;
		}

		public static void OpenURL(string url) { Host.OpenedURL = url; Host.Log.WriteLine("OpenURL " + url); }
		public static void Quit() { Host.QuitAsked = true; Host.Log.WriteLine("Quit"); }
	}

	// Its progress goes from 0 to 1 over ten frames.
	public class AsyncOperation {
		internal int frames;
		public float progress { get { return Math.Min(1f, frames / 10f); } }
	}

	public static class Debug {
		public static void Log(object message) { Host.Log.WriteLine(message); }
		// Draws only in the editor's scene view, which the host has not.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Screen {
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
	}

	public static class GUI {
		// True in the frame the host pressed the button with this label.
		public static bool Button(Rect position, string text) { return Host.pressed.Remove(text); }
		public static void DrawTexture(Rect position, Texture image) { Host.Drawn.Add((position, image)); }
	}

	public class GUIStyle { }
	public class GUISkin : Object { }
	public class Font : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }

	public class Material : Object {
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		internal Material() { }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
	}

	public static class Graphics {
		// Recorded in Host.Blits: the copy of source into dest through the material's shader.
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { Host.Blits.Add((source, dest, mat)); }
	}

	public class Camera : Behaviour {
		// Renders a frame to the screen: image effects on the camera's object get OnRenderImage.
		public void Render() {
			var source = new RenderTexture();
			foreach (var m in gameObject.components.ToArray())
				if (m is MonoBehaviour b && b.enabled) Host.Send(b, "OnRenderImage", source, null);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		bool playing;
		public AudioClip clip { get; set; }
		public void Play() { playing = true; }
		public bool isPlaying { get { return playing && clip != null; } }
	}

	// The clip last played is the one playing.
	public class Animation : Behaviour {
		string playing;
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class ParticleSystem : Component {
		public bool enableEmission { get; set; }
	}

	public class Collision {
		public Vector3 impactForceSum { get; }
		public Collision(Vector3 impactForceSum) { this.impactForceSum = impactForceSum; }
	}
}
