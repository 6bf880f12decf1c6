// Stand-in for the game engine (UnityEngine): the device, its files, input, resources and the WWW
// requests. What the device would show or play is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine {

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsWebPlayer }

	public enum SystemLanguage { English, Danish }

	public static class Application {
		public static RuntimePlatform platform { get; set; }
		public static bool isWebPlayer { get { return platform == RuntimePlatform.WindowsWebPlayer; } }
		public static SystemLanguage systemLanguage { get; set; }

		static string dataPath;
		public static string persistentDataPath {
			get { return dataPath; }
			set { dataPath = value; Directory.CreateDirectory(value); }
		}

		/// <summary>
		/// Writes a blank PNG of the screen's size; a bare file name goes into the data folder.
		/// </summary>
		public static void CaptureScreenshot(string filename) {
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Png.Blank(Screen.width, Screen.height));
		}

		/// <summary>
		/// Only prints the address, where Unity's OpenURL hands it to the device's browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	public static class Screen {
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public static class SystemInfo {
		/// <summary>
		/// Made once and kept in the data folder.
		/// </summary>
		public static string deviceUniqueIdentifier {
			get {
				// The identifier comes from a GUID kept in a file here, while Unity takes it from
				// the device itself.
				string path = Path.Combine(Application.persistentDataPath, "device_id");
				if (!File.Exists(path))
					File.WriteAllText(path, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(path);
			}
		}
	}

	/// <summary>
	/// Kept in a file in the data folder, written on every set.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values {
			get {
				if (values == null || loadedFrom != FilePath) {
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Set(string key, string value) {
			Values[key] = value;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue) {
			string s;
			int v;
			return Values.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue) {
			string s;
			float v;
			return Values.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue) {
			string s;
			return Values.TryGetValue(key, out s) ? s : defaultValue;
		}
	}

	public static class Debug {
		/// <summary>
		/// Always true here, while Unity reports whether the player is a development build.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Console.WriteLine("log: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public static class Time {
		public static float time { get; internal set; }
		/// <summary>
		/// A fixed sixtieth of a second, while Unity measures the real length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input {
		static bool held, heldLastFrame;
		static Touch[] current = new Touch[0];

		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Only button 0 can ever be held in this stub, while Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !heldLastFrame; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && heldLastFrame; }

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }

		// Host side: the start and the tests set the device's input for the next frames.
		public static void SetMouse(Vector3 position, bool pressed) {
			mousePosition = position;
			held = pressed;
		}

		public static void SetTouches(params Touch[] touches) { current = touches; }

		internal static void EndFrame() { heldLastFrame = held; }

		internal static void Reset() {
			held = heldLastFrame = false;
			current = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Reads Resources/NAME.png as a texture and Resources/NAME.wav as a sound, beside the program.
	/// </summary>
	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) {
			return Load(path, typeof(Texture2D)) ?? Load(path, typeof(AudioClip));
		}

		public static Object Load(string path, Type systemTypeInstance) {
			bool sound = systemTypeInstance == typeof(AudioClip);
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + (sound ? ".wav" : ".png"));
			Object found;
			if (!loaded.TryGetValue(file, out found) && File.Exists(file)) {
				byte[] data = File.ReadAllBytes(file);
				found = sound ? (Object)Wav.Clip(data) : Png.Texture(data);
				found.name = path;
				loaded[file] = found;
			}
			return found;
		}
	}

	public class WWWForm {
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>
	/// file:// reads the file; http:// goes through HttpClient, which honours the http_proxy setting.
	/// The request is done when the constructor returns.
	/// </summary>
	public class WWW {
		byte[] bytes = new byte[0];
		string url;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form) {
			this.url = url;
			try {
				if (url.StartsWith("file://")) {
					bytes = File.ReadAllBytes(url.Substring("file://".Length));
				} else {
					using (HttpClient client = new HttpClient()) {
						HttpResponseMessage answer = form == null
							? client.GetAsync(url).GetAwaiter().GetResult()
							: client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
						bytes = answer.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					}
				}
			} catch (Exception e) {
				// A failed request leaves the bytes empty and is only printed, while Unity's WWW
				// reports it through its error property.
				Console.WriteLine("www error: " + url + ": " + e.Message);
			}
		}

		/// <summary>
		/// Always true, because the constructor waits for the answer, while Unity's WWW loads in
		/// the background and is done only once the answer has arrived.
		/// </summary>
		public bool isDone { get { return true; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture {
			get {
				Texture2D t = Png.Texture(bytes);
				t.name = Path.GetFileName(url);
				return t;
			}
		}

		/// <summary>
		/// A space becomes '+', other reserved characters %xx.
		/// </summary>
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
		public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
	}

	static class Png {
		static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };

		/// <summary>
		/// Width and height from the header; 0 x 0 for anything that is no PNG.
		/// </summary>
		internal static Texture2D Texture(byte[] data) {
			if (data.Length < 24 || data[1] != 'P')
				return new Texture2D(0, 0);
			return new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
		}

		internal static byte[] Blank(int width, int height) {
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true)) {
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++)
					z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(Signature, 0, Signature.Length);
			byte[] header = new byte[13];
			WriteBigEndian(header, 0, width);
			WriteBigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data) {
			byte[] head = new byte[8];
			WriteBigEndian(head, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xffffffff;
			for (int i = 4; i < 8 + data.Length; i++) {
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xedb88320 : crc >> 1;
			}
			byte[] tail = new byte[4];
			WriteBigEndian(tail, 0, (int)~crc);
			s.Write(tail, 0, 4);
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

		static void WriteBigEndian(byte[] b, int at, int v) {
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}
	}

	static class Wav {
		/// <summary>
		/// The length is the data chunk's size over the format's bytes per second.
		/// </summary>
		internal static AudioClip Clip(byte[] data) {
			int byteRate = 0, at = 12;
			AudioClip clip = new AudioClip();
			while (at + 8 <= data.Length) {
				string id = Encoding.ASCII.GetString(data, at, 4);
				int size = BitConverter.ToInt32(data, at + 4);
				if (id == "fmt ")
					byteRate = BitConverter.ToInt32(data, at + 16);
				else if (id == "data" && byteRate > 0)
					clip.length = size / (float)byteRate;
				at += 8 + size + (size & 1);
			}
			return clip;
		}
	}
}
