using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts here: a fresh engine, fresh PlayerPrefs, no ads URL, the player's scenes.
static class Play {
	public static void Fresh() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("ADS_URL", null);
		Scenes.Register();
	}

	public static GameMng Game { get { return GameObject.FindGameObjectWithTag("Manager").GetComponent<GameMng>(); } }

	// Runs frames until the condition holds; returns the seconds that took.
	public static float Until(Func<bool> cond, float fMax) {
		float fTime = 0f;
		for (; !cond(); fTime += Engine.fFrameTime) {
			Assert.True(fTime < fMax, "not within " + fMax + " s");
			Engine.Frame();
		}
		return fTime;
	}

	// What the player prints while the action runs.
	public static string Printed(Action act) {
		TextWriter old = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try { act(); } finally { Console.SetOut(old); }
		return sw.ToString();
	}
}
