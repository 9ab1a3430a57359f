// Stand-in for the Unity engine (UnityEngine): math values, time, random numbers, the device's
// settable values, the log and the editor attributes that the game's scripts use.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return 0f < m ? this * (1f / m) : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }
		public static Quaternion Euler(Vector3 v) { return Euler(v.x, v.y, v.z); }
		// Rotates about z, then x, then y, as Unity does.
		public static Quaternion Euler(float fX, float fY, float fZ) {
			double h = Math.PI / 360.0;
			double sx = Math.Sin(fX * h), cx = Math.Cos(fX * h), sy = Math.Sin(fY * h), cy = Math.Cos(fY * h), sz = Math.Sin(fZ * h), cz = Math.Cos(fZ * h);
			return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
			                      (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}
	}

	public struct Rect {
		public float x, y, width, height;
	}

	public static class Mathf {
		// Halves go to the even number, as in Unity.
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random {
		static readonly System.Random rnd = new System.Random();
		public static float value { get { return (float)rnd.NextDouble(); } }
		// The int form leaves out the maximum; the float form may return it.
		public static int Range(int min, int max) { return rnd.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
	}

	public static class Time {
		public static float time { get { return (float)Engine.dTime; } }
		public static float deltaTime { get { return Engine.fFrameTime; } }
	}

	public static class Screen {
		public static int width, height;
		public static float dpi;
	}

	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Spanish, Unknown }

	public static class Application {
		public static SystemLanguage systemLanguage;
		public static string loadedLevelName;
		// The scene is loaded at the end of the frame.
		public static void LoadLevel(string name) { Engine.strLoad = name; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public static class GUI {
		// Draws nothing: there is no screen.
		public static string TextField(Rect position, string text) { return text; }
	}

	public sealed class WaitForSeconds {
		internal readonly float fSeconds;
		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
