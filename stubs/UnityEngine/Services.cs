// Stand-in for the Unity engine (UnityEngine): Resources, PlayerPrefs (kept in the plain text
// file PlayerPrefs.txt in the working folder), WWW (file:// paths and http(s)), JsonUtility's
// overwrite, and the Android display for AndroidJavaObject, whose metrics come from Screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine {
	public static class Resources {
		public static Object Load(string path) { return Engine.LoadAsset(path); }
		/// <summary>
		/// Does nothing, where Unity's UnloadUnusedAssets frees unused assets and returns an
		/// AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs {
		const string strFile = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;
		static Dictionary<string, string> Prefs {
			get { return prefs ??= File.Exists(strFile) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(strFile)) : new Dictionary<string, string>(); }
		}
		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out string s) && int.TryParse(s, out int i) ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out string s) ? s : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save() { File.WriteAllText(strFile, JsonSerializer.Serialize(Prefs)); }
	}

	public class WWW {
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> task;
		readonly string strText, strError;

		public WWW(string url) {
			if (!url.StartsWith("file://")) { task = client.GetStringAsync(url); return; }
			try { strText = File.ReadAllText(url.Substring("file://".Length)); } catch (Exception e) { strError = e.Message; }
		}
		public bool isDone { get { return task == null || task.IsCompleted; } }
		public string text { get { return task == null ? strText ?? "" : task.IsCompletedSuccessfully ? task.Result : ""; } }
		public string error { get { return task == null ? strError : task.IsFaulted ? task.Exception.InnerException.Message : null; } }
	}

	public static class JsonUtility {
		// Sets the fields named in the JSON; nested objects and array items are changed in place.
		public static void FromJsonOverwrite(string json, object objectToOverwrite) {
			using (JsonDocument doc = JsonDocument.Parse(json)) overwrite(doc.RootElement, objectToOverwrite);
		}
		static void overwrite(JsonElement e, object target) {
			foreach (JsonProperty p in e.EnumerateObject()) {
				// NonPublic fields are set too, where Unity's JsonUtility fills only public or
				// [SerializeField] fields.
				FieldInfo f = target.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null) f.SetValue(target, read(p.Value, f.FieldType, f.GetValue(target)));
			}
		}
		static object read(JsonElement e, Type t, object current) {
			switch (e.ValueKind) {
				case JsonValueKind.Object:
					current ??= Activator.CreateInstance(t, true);
					overwrite(e, current);
					return current;
				case JsonValueKind.Array:
					Type et = t.GetElementType();
					Array old = current as Array;
					Array a = Array.CreateInstance(et, e.GetArrayLength());
					for (int i = 0; i < a.Length; i++) a.SetValue(read(e[i], et, old != null && i < old.Length ? old.GetValue(i) : null), i);
					return a;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.True: case JsonValueKind.False: return e.GetBoolean();
				case JsonValueKind.Null: return null;
				default: return t.IsEnum ? Enum.ToObject(t, e.GetInt32()) : Convert.ChangeType(e.GetDouble(), t);
			}
		}
	}

	public class AndroidJavaObject {
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();
		public AndroidJavaObject(string className, params object[] args) { }
		/// <summary>
		/// No Java is called: a blank object comes back, where Unity returns the Java result.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) { return (T)(object)new AndroidJavaObject(methodName); }
		// The display's getMetrics fills in the metrics from Screen.
		public void Call(string methodName, params object[] args) {
			if (methodName != "getMetrics") return;
			Dictionary<string, object> m = ((AndroidJavaObject)args[0]).fields;
			m["density"] = Screen.dpi / 160f;
			m["xdpi"] = Screen.dpi;
			m["ydpi"] = Screen.dpi;
			m["widthPixels"] = Screen.width;
			m["heightPixels"] = Screen.height;
		}
		public T Get<T>(string fieldName) { return (T)fields[fieldName]; }
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(fieldName); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}

// UnityEngine.UI is named by AdsManager but none of its types is used.
namespace UnityEngine.UI { }
