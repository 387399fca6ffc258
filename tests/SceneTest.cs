using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

/// <summary>
/// Each test starts the Player's scene afresh, with its own PlayerPrefs file and a fixed seed.
/// </summary>
public abstract class SceneTest
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "rocket-tests-prefs");

	protected SceneTest() {
		File.Delete(prefsFile);
		PlayerPrefs.file = prefsFile;
		UnityEngine.Random.seed = 1;
		Application.lastOpenedURL = null;
		Player.Scene.Build();
	}

	protected static GameController Game { get { return GameController.GetInstance(); } }

	/// <summary>Any object by name, inactive ones too.</summary>
	protected static GameObject Find(string name) { return Engine.objects.Last(g => g.name == name); }

	protected static void Wait(float seconds) {
		for (float t = 0; t < seconds; t += Engine.frameTime) Engine.Step();
	}

	protected static void Click(string name) {
		Engine.Click(GameObject.Find(name));
		Engine.Step();
	}

	/// <summary>Starts a round, taps once after the lockout and lets the rocket fall to the ground.</summary>
	protected static void PlayAndCrash() {
		Click("Play");
		Wait(0.6f);
		Engine.Tap();
		for (int i = 0; i < 500 && Game.isPlaying; i++) Engine.Step();
	}
}
