// Stand-in for the Unity engine's host services (UnityEngine): time, input, screen, application,
// log, device info, Resources, PlayerPrefs in a file, WWW over real HTTP and the Social leaderboard
// (Game Center, a sign-in service, is not rebuilt: scores are kept here and printed). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch _clock = Stopwatch.StartNew();
		public static float timeScale = 1;
		public static float time;
		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
		public static float realtimeSinceStartup { get { return (float)_clock.Elapsed.TotalSeconds; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool mouse;
		internal static KeyCode? key;
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse; }
		public static bool GetKeyDown(KeyCode code) { return key == code; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static float dpi = 96;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public enum SystemLanguage { Unknown, English, French, German, Italian, Russian, Spanish }

	public static class Application
	{
		/// <summary>The src/ folder: the game's Assets. Settable here, so that a test can use another.</summary>
		public static string dataPath = FindDataPath();
		public static string lastOpenedURL;
		public static event Action quitting;

		static string FindDataPath() {
			for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
				if (Directory.Exists(Path.Combine(dir.FullName, "src", "Game"))) return Path.Combine(dir.FullName, "src");
			return Path.Combine(Directory.GetCurrentDirectory(), "src");
		}

		public static SystemLanguage systemLanguage {
			get {
				SystemLanguage language;
				return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static void OpenURL(string url) {
			lastOpenedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit() { if (quitting != null) quitting(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
		public static string deviceModel { get { return "PC"; } }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}

	public static class Resources
	{
		/// <summary>
		/// Finds path under any Resources folder below dataPath: .txt gives a TextAsset, .wav an
		/// AudioClip, .asset a settings object of the type asked for, its "field: value" lines read.
		/// </summary>
		public static Object Load(string path, Type type = null) {
			type = type ?? typeof(Object);
			foreach (string dir in Directory.GetDirectories(Application.dataPath, "Resources", SearchOption.AllDirectories)) {
				string folder = Path.Combine(dir, Path.GetDirectoryName(path));
				if (!Directory.Exists(folder)) continue;
				foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*")) {
					string ext = Path.GetExtension(file);
					if (ext == ".txt" && type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
					if (ext == ".wav" && type.IsAssignableFrom(typeof(AudioClip))) return new AudioClip { name = Path.GetFileName(path) };
					if (ext == ".asset" && typeof(ScriptableObject).IsAssignableFrom(type)) return ReadAsset(type, file);
				}
			}
			return null;
		}

		static Object ReadAsset(Type type, string file) {
			Object asset = (Object)Activator.CreateInstance(type, true);
			foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split(new[] { ':' }, 2)).Where(p => p.Length == 2)) {
				var field = type.GetField(pair[0].Trim(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				string value = pair[1].Trim();
				if (field == null) continue;
				Type t = field.FieldType;
				field.SetValue(asset, t.IsEnum ? Enum.Parse(t, value) : t == typeof(bool) ? (object)(value == "1") : Convert.ChangeType(value, t, CultureInfo.InvariantCulture));
			}
			return asset;
		}
	}

	/// <summary>Kept in a file, one "key=value" line each, written at every set.</summary>
	public static class PlayerPrefs
	{
		public static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "prefs");

		static Dictionary<string, string> Read() {
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key) {
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : 0;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>A real HTTP GET, started at once; a coroutine that yields it waits until it is done.</summary>
	public class WWW
	{
		static HttpClient _client;
		readonly Task _request;

		public WWW(string url) {
			if (_client == null) _client = new HttpClient();
			_request = Fetch(url);
		}

		async Task Fetch(string url) {
			try {
				HttpResponseMessage response = await _client.GetAsync(url);
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) {
				error = e.Message;
			}
		}

		public bool isDone { get { return _request.IsCompleted; } }
		public string error { get; private set; }
		public string text { get; private set; }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	/// <summary>Keeps the reported scores per leaderboard and prints them when the board is shown.</summary>
	public static class Social
	{
		public static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (!scores.ContainsKey(board)) scores[board] = new List<long>();
			scores[board].Add(score);
			callback(true);
		}

		public static void ShowLeaderboardUI() {
			foreach (var board in scores)
				Console.WriteLine("Leaderboard " + board.Key + ": " + string.Join(", ", board.Value.OrderByDescending(s => s)));
		}
	}

	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class NotRenamedAttribute : Attribute { }
	public class NotConvertedAttribute : Attribute { }
	public abstract class PropertyAttribute : Attribute { }
}
