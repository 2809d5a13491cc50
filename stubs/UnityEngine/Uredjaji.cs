// Stand-in for the Unity engine (UnityEngine): input, time, the screen and camera, raycasts, and the
// renderer, sound and device classes that the game calls. Where Unity would show or play something,
// the stand-in prints a line of what it would show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine {
	public enum KeyCode { S, Escape }

	public static class Input {
		internal static bool down, up;
		internal static KeyCode? keyUp;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }

		internal static void Clear() {
			down = up = false;
			keyUp = null;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public struct Resolution {
		public int width, height;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		public static int sleepTimeout { get; set; }
	}

	/// <summary>Orthographic, looking along +z from its own position: 1 world unit is 50 pixels.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 7.2f;

		public static Camera main { get { return FindObjectOfType<Camera>(); } }

		float Pixels { get { return Screen.height / (2f * orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / Pixels, c.y + (p.y - Screen.height / 2f) / Pixels, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * Pixels + Screen.width / 2f, (p.y - c.y) * Pixels + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) {
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), Vector3.forward);
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			return Raycast(ray, out hit, float.PositiveInfinity);
		}

		/// <summary>The nearest enabled collider of an active object whose bounds hold the ray's x and y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (GameObject g in World.objects.Where(g => g.activeInHierarchy))
				foreach (Collider c in g.components.OfType<Collider>().Where(c => c.enabled)) {
					Bounds b = c.bounds;
					if (ray.origin.x < b.min.x || ray.origin.x > b.max.x || ray.origin.y < b.min.y || ray.origin.y > b.max.y || b.max.z < ray.origin.z)
						continue;
					float distance = Math.Max(0f, b.min.z - ray.origin.z);
					if (distance <= maxDistance && distance < nearest) {
						nearest = distance;
						hit.transform = g.transform;
					}
				}
			return hit.transform != null;
		}
	}

	public class Collider : Behaviour {
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds {
			get {
				Vector3 s = transform.localScale;
				return new Bounds(transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z), new Vector3(size.x * s.x, size.y * s.y, size.z * s.z));
			}
		}
	}

	public class AnimationState {
		public float speed = 1f, normalizedTime;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string lastPlayed;

		public AnimationState this[string clip] {
			get {
				if (!states.ContainsKey(clip))
					states[clip] = new AnimationState();
				return states[clip];
			}
		}

		public bool Play() {
			return Play("default");
		}

		public bool Play(string clip) {
			lastPlayed = clip + (this[clip].speed < 0 ? " (back)" : "");
			return true;
		}
	}

	public class ParticleSystem : Component {
		public int particleCount;
		public bool isPlaying;

		public void Emit(int count) { particleCount += count; }
		public void Play() { isPlaying = true; }
	}

	/// <summary>Missing art: a blank placeholder with a name.</summary>
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() { Debug.Log("sound: " + clip); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound: " + clip); }
	}

	public class TextMesh : Component {
		public string text = "";
		public float characterSize = 1f;
	}

	public class TextAsset : Object {
		public string text;
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material;

		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class MeshRenderer : Renderer {
	}

	public class Mesh : Object {
		public Vector2[] uv = new Vector2[4];
	}

	public class MeshFilter : Component {
		public Mesh mesh = new Mesh();
	}

	/// <summary>Missing art: a blank placeholder with a name and a size.</summary>
	public class Texture : Object {
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Texture {
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
		}
	}

	public struct WebCamDevice {
		public string name;
		public bool isFrontFacing;
	}

	/// <summary>A stand-in camera device: 16x16 until it plays, then the size asked for.</summary>
	public class WebCamTexture : Texture {
		public static WebCamDevice[] devices {
			get { return new[] { new WebCamDevice { name = "Back camera" }, new WebCamDevice { name = "Front camera", isFrontFacing = true } }; }
		}

		string deviceName;
		int requestedWidth, requestedHeight;
		bool played;
		public bool isPlaying;
		public int videoRotationAngle;

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) {
			this.deviceName = name = deviceName;
			this.requestedWidth = requestedWidth;
			this.requestedHeight = requestedHeight;
		}

		public override int width { get { return played ? requestedWidth : 16; } }
		public override int height { get { return played ? requestedHeight : 16; } }

		public void Play() {
			played = isPlaying = true;
			Debug.Log("camera " + deviceName + ": playing " + requestedWidth + "x" + requestedHeight);
		}

		public void Pause() {
			isPlaying = false;
			Debug.Log("camera " + deviceName + ": paused");
		}

		public void Stop() {
			isPlaying = false;
			Debug.Log("camera " + deviceName + ": stopped");
		}
	}

	/// <summary>Reads a file:// address; the picture is decoded with StbImageSharp.</summary>
	public class WWW : IDisposable {
		byte[] bytes;
		public string error;

		public WWW(string url) {
			try {
				bytes = File.ReadAllBytes(url.Substring("file://".Length));
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public Texture2D texture {
			get {
				Texture2D t = new Texture2D(8, 8, TextureFormat.ARGB32, false);
				LoadImageIntoTexture(t);
				return t;
			}
		}

		public void LoadImageIntoTexture(Texture2D tex) {
			ImageInfo? info = bytes == null ? null : ImageInfo.FromStream(new MemoryStream(bytes));
			if (info == null)
				return;
			tex.width = info.Value.Width;
			tex.height = info.Value.Height;
		}

		public void Dispose() {
			bytes = null;
		}
	}

	public class TouchScreenKeyboard {
		public string text;
		bool _active;

		public bool active {
			get { return _active; }
			set {
				_active = value;
				Debug.Log("keyboard " + (value ? "opened: " + text : "closed"));
			}
		}

		public static TouchScreenKeyboard Open(string text) {
			return new TouchScreenKeyboard { text = text, active = true };
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Resources {
		/// <summary>Reads dataPath/Resources/name.xml as a TextAsset.</summary>
		public static T Load<T>(string path) where T : Object {
			string file = Path.Combine(Application.dataPath, "Resources", path + ".xml");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
		}

		public static void UnloadUnusedAssets() {
		}
	}

	public static class ScreenCapture {
		/// <summary>Writes a blank PNG of superSize times the screen size.</summary>
		public static void CaptureScreenshot(string filename, int superSize) {
			int w = Screen.width * superSize, h = Screen.height * superSize;
			using (FileStream f = File.Create(filename))
				new ImageWriter().WritePng(new byte[w * h], w, h, StbImageWriteSharp.ColorComponents.Grey, f);
			Debug.Log("screenshot written: " + filename);
		}
	}

	/// <summary>Kept in a file under persistentDataPath, so they last from run to run.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string File_ { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values {
			get {
				if (values == null || loadedFrom != File_) {
					loadedFrom = File_;
					values = File.Exists(File_) ? File.ReadAllLines(File_).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1].Replace("\\n", "\n")) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key) {
			return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
		}

		public static string GetString(string key) {
			return Values.TryGetValue(key, out string v) ? v : "";
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteAll() {
			Values.Clear();
			Save();
		}

		static void Set(string key, string value) {
			Values[key] = value;
			Save();
		}

		public static void Save() {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(File_, Values.Select(p => p.Key + "\t" + p.Value.Replace("\n", "\\n")));
		}

		internal static IEnumerable<KeyValuePair<string, string>> All { get { return Values; } }
	}

	public enum UserAuthorization { WebCam }

	public static class Application {
		internal static int levelToLoad = -1;
		internal static bool quit;
		static HashSet<UserAuthorization> granted = new HashSet<UserAuthorization>();

		public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/');
		public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Igra");

		/// <summary>At the end of the frame.</summary>
		public static void LoadLevel(int index) { levelToLoad = index; }

		public static void Quit() {
			quit = true;
			Debug.Log("application quit");
		}

		public static void OpenURL(string url) { Debug.Log("URL opened: " + url); }

		/// <summary>The stand-in grants, as a desktop does.</summary>
		public static void RequestUserAuthorization(UserAuthorization mode) { granted.Add(mode); }
		public static bool HasUserAuthorization(UserAuthorization mode) { return granted.Contains(mode); }
	}

	/// <summary>The stand-in's only entry for the host: scenes, frames, input and a listing.</summary>
	public static class Host {
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();

		public static bool Quit { get { return Application.quit; } }
		public static IEnumerable<GameObject> Objects { get { return World.objects.Where(g => g.activeInHierarchy).ToList(); } }
		public static IEnumerable<KeyValuePair<string, string>> Prefs { get { return PlayerPrefs.All; } }

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		/// <summary>Destroys all but DontDestroyOnLoad objects, builds the scene, then wakes what it built.</summary>
		public static void LoadScene(int index) {
			foreach (GameObject g in World.objects.Where(g => g.transform.parent == null && !g.dontDestroy).ToList())
				World.Remove(g);
			int before = World.objects.Count;
			World.building = true;
			try {
				scenes[index]();
			} finally {
				World.building = false;
			}
			Debug.Log("scene " + index + " loaded");
			foreach (GameObject g in World.objects.Skip(before).Where(g => g.transform.parent == null).ToList())
				World.Wake(g);
		}

		public static void Frame() { World.Frame(); }

		public static void Run(float seconds) {
			for (float t = 0; t < seconds - 0.0001f && !Quit; t += Time.deltaTime)
				World.Frame();
		}

		/// <summary>Sets the pointer for the next frame, pressed or released there.</summary>
		public static void Pointer(Vector3 screen, bool down, bool up) {
			Input.mousePosition = screen;
			Input.down = down;
			Input.up = up;
		}

		public static void KeyUp(KeyCode key) { Input.keyUp = key; }

		/// <summary>A new run: no objects, time at zero.</summary>
		public static void Reset() {
			foreach (GameObject g in World.objects.ToList())
				World.Remove(g);
			World.coroutines.Clear();
			World.destroyQueue.Clear();
			Application.levelToLoad = -1;
			Application.quit = false;
			Time.time = Time.realtimeSinceStartup = 0f;
			Input.Clear();
		}
	}
}
