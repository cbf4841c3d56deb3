// Stand-in for Unity's engine services (time, input, screen, application, prefs, log, physics queries,
// resources, web requests). Not Unity; the device and network calls print or go to this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public sealed class Time
	{
		internal static float levelStart;
		public static float time { get; internal set; }
		public static float deltaTime { get { return Host.FrameTime; } }
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
	}

	public sealed class Input
	{
		static Touch touch;
		static int touches;
		static bool down;
		public static Vector3 mousePosition { get; private set; }
		/// <summary>Host side: the device's tilt.</summary>
		public static Vector3 acceleration { get; set; }
		public static int touchCount { get { return touches; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touches) throw new ArgumentException("Index out of bounds.");
			return touch;
		}
		/// <summary>
		/// Only button 0 reports here, and only on a frame where a touch began; Unity also reports
		/// other mouse buttons from a real mouse.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		internal static void BeginFrame() { touches = 0; down = false; }
		internal static void Clear() { BeginFrame(); acceleration = Vector3.zero; }
		internal static void Press(Vector3 p, TouchPhase phase)
		{
			touches = 1;
			touch.touchPhase = phase;
			touch.touchPosition = p;
			mousePosition = p;
			down = phase == TouchPhase.Began;
		}
	}

	public sealed class Screen
	{
		/// <summary>
		/// The size is fixed in this stub, unlike Unity, which reports the real screen or window
		/// size in pixels.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public sealed class Application
	{
		internal static string level = "";
		public static string loadedLevelName { get { return level; } }
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
		/// <summary>Leaves the game for the browser, and the player comes back: the game pauses and resumes.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("[OpenURL] " + url);
			Host.Pause(true);
			Host.Pause(false);
		}
		/// <summary>
		/// This is the working directory in this stub, unlike Unity, where the path points into the
		/// game's own data folder.
		/// </summary>
		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
		/// <summary>
		/// This stub only logs the name, while Unity saves a PNG image to that file.
		/// </summary>
		public static void CaptureScreenshot(string filename) { Debug.Log("[CaptureScreenshot] " + filename); }
	}

	/// <summary>Keys with int, float or string values, kept in a plain file in the working directory.</summary>
	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> values;
		/// <summary>Host side: where the values are kept.</summary>
		public static string FilePath = "PlayerPrefs.txt";

		static Dictionary<string, object> All()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Unescape(p[1]), v = Unescape(p[2]);
					if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
					else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
					else values[key] = v;
				}
			return values;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		static void Set(string key, object v)
		{
			All()[key] = v;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string text = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				lines.Add(type + "\t" + Escape(kv.Key) + "\t" + Escape(text));
			}
			File.WriteAllLines(FilePath, lines.ToArray(), new UTF8Encoding(false));
		}

		static T Get<T>(string key, T def)
		{
			object v;
			return All().TryGetValue(key, out v) && v is T ? (T)v : def;
		}

		/// <summary>Host side: forgets the values in memory and reads them from FilePath again.</summary>
		public static void Reload() { values = null; }
		public static IDictionary<string, object> Snapshot() { return new SortedDictionary<string, object>(All()); }

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return All().ContainsKey(key); }
	}

	public sealed class Debug
	{
		/// <summary>Host side: where the log goes; standard output by default.</summary>
		public static Action<string> Sink = s => Console.WriteLine(s);
		public static void Log(object message) { Sink(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Sink("Warning: " + message); }
		public static void LogError(object message) { Sink("Error: " + message); }
	}

	public sealed class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Host.Raycast(ray, out hitInfo); }
		/// <summary>
		/// This stub ignores the distance, unlike Unity, which only reports hits within it.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Host.Raycast(ray, out hitInfo); }
	}

	/// <summary>Missing art: every asset loads as a blank placeholder of the asked type.</summary>
	public sealed class Resources
	{
		/// <summary>
		/// This stub never gives null, unlike Unity, which gives null when no asset is at the path.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (typeof(Component).IsAssignableFrom(systemTypeInstance))
			{
				GameObject asset = new GameObject(path, true);
				return asset.AddComponentOfType(systemTypeInstance);
			}
			Object o = (Object)Activator.CreateInstance(systemTypeInstance, true);
			o.name = path;
			return o;
		}
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(CultureInfo.InvariantCulture)); }
	}

	/// <summary>A real HTTP request, done on a worker thread. The host's frame waits for requests in
	/// flight before the coroutines run, so a response lands at a repeatable frame.</summary>
	public sealed class WWW
	{
		static readonly List<WWW> pending = new List<WWW>();
		readonly ManualResetEvent finished = new ManualResetEvent(false);
		string body, failure;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			lock (pending) pending.Add(this);
			string data = null;
			if (form != null)
			{
				List<string> parts = new List<string>();
				foreach (KeyValuePair<string, string> f in form.fields) parts.Add(EscapeURL(f.Key) + "=" + EscapeURL(f.Value));
				data = string.Join("&", parts.ToArray());
			}
			ThreadPool.QueueUserWorkItem(_ =>
			{
				try
				{
					using (WebClient client = new WebClient())
					{
						client.Encoding = Encoding.UTF8;
						if (data == null) body = client.DownloadString(url);
						else
						{
							client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
							body = client.UploadString(url, data);
						}
					}
				}
				catch (Exception e) { failure = e.Message; body = ""; }
				finished.Set();
			});
		}

		public bool isDone { get { return finished.WaitOne(0); } }
		public string text { get { return isDone ? body : ""; } }
		public string error { get { return isDone ? failure : null; } }

		internal static void WaitPending()
		{
			WWW[] now;
			lock (pending) { now = pending.ToArray(); pending.Clear(); }
			foreach (WWW w in now) w.finished.WaitOne(10000);
		}

		public static string EscapeURL(string s)
		{
			StringBuilder b = new StringBuilder();
			foreach (byte c in Encoding.UTF8.GetBytes(s ?? ""))
			{
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.') b.Append((char)c);
				else if (c == ' ') b.Append('+');
				else b.Append('%').Append(c.ToString("x2"));
			}
			return b.ToString();
		}
	}

	/// <summary>Stand-in for the Android bridge: the Java side (the ad SDK) is not here, so each call prints.</summary>
	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Debug.Log("[Android] new " + className + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => Convert.ToString(a))) + ")");
		}
		public void Call(string methodName, params object[] args)
		{
			Debug.Log("[Android] " + className + "." + methodName + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => Convert.ToString(a))) + ")");
		}
	}
}
