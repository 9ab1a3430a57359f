// The player: does the host's part for the game's scripts. It builds the scene named by its
// argument (Main by default) and reads commands from standard input, one a line:
//   wait S     runs S seconds of frames
//   tap NAME   sends OnClick to the active object NAME, or to #N of the last show
//   hit NAME   sends OnCollisionEnter with the wall
//   show       prints the active objects that have a widget or particles, and the saved PlayerPrefs
//   quit       ends it, as does the end of input
// Sounds, ads, scene loads and script exceptions are printed as they happen. It exits with 1
// when a script threw.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class Player {
	static readonly List<GameObject> listShown = new List<GameObject>();

	public static int Main(string[] args) {
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "Main");
		string strLine;
		while ((strLine = Console.ReadLine()) != null && strLine.Trim() != "quit") {
			string[] arr = strLine.Trim().Split(' ', 2);
			string strArg = arr.Length > 1 ? arr[1].Trim() : "";
			if (arr[0] == "wait" && float.TryParse(strArg, NumberStyles.Float, CultureInfo.InvariantCulture, out float fSeconds)) Engine.Run(fSeconds);
			else if (arr[0] == "tap") Tap(strArg);
			else if (arr[0] == "hit") Hit(strArg);
			else if (arr[0] == "show") Show();
			else if (arr[0] != "") Console.WriteLine("commands: wait S, tap NAME, hit NAME, show, quit");
		}
		return Engine.Errors.Count == 0 ? 0 : 1;
	}

	// What NGUI sends a tapped object; an object whose collider is off does not get it.
	public static void Tap(string strName) {
		GameObject go = Find(strName);
		if (go == null) return;
		Collider bc = go.GetComponent<Collider>();
		if (bc != null && !bc.enabled) Console.WriteLine(strName + " cannot be tapped");
		else go.SendMessage("OnClick");
	}

	// What the physics engine sends an object that runs into a wall.
	public static void Hit(string strName) {
		GameObject go = Find(strName);
		if (go != null) go.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindGameObjectWithTag("Wall") });
	}

	public static void Show() {
		listShown.Clear();
		foreach (Component c in GameObject.FindObjectsOfType<Component>()) {
			if (!(c is UIWidget || c is ParticleSystem)) continue;
			listShown.Add(c.gameObject);
			Vector3 v = c.transform.localPosition;
			for (Transform t = c.transform.parent; t != null; t = t.parent) v = v + t.localPosition;
			string strLine = "#" + listShown.Count + " " + c.gameObject.name + " "
				+ (c is UISprite uis ? uis.spriteName : c is UILabel uil ? "\"" + uil.text + "\"" : "particles")
				+ " (" + Mathf.RoundToInt(v.x) + ", " + Mathf.RoundToInt(v.y) + ")";
			if (c is UIWidget w) {
				strLine += " depth " + w.depth;
				if (w.alpha < 1f) strLine += " alpha " + w.alpha.ToString("0.00", CultureInfo.InvariantCulture);
				if (!w.enabled) strLine += " hidden";
			}
			Console.WriteLine(strLine);
		}
		if (!File.Exists("PlayerPrefs.txt")) return;
		List<string> list = new List<string>();
		foreach (KeyValuePair<string, string> kv in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText("PlayerPrefs.txt"))) list.Add(kv.Key + "=" + kv.Value);
		Console.WriteLine("prefs: " + string.Join(", ", list));
	}

	static GameObject Find(string strName) {
		GameObject go = null;
		if (strName.StartsWith("#") && int.TryParse(strName.Substring(1), out int i) && 0 < i && i <= listShown.Count) go = listShown[i - 1];
		else go = GameObject.Find(strName);
		if (go == null || !go.activeInHierarchy) {
			Console.WriteLine("no active object " + strName);
			return null;
		}
		return go;
	}
}
