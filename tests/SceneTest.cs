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

	/// <summary>
	/// Starts a round and plays it as a player would: taps whenever the rocket is below the gap of
	/// the pipe ahead.
	/// </summary>
	protected static void PlayWell(float seconds) {
		Click("Play");
		Wait(0.6f);
		Fly(seconds);
	}

	protected static void Fly(float seconds) {
		for (float t = 0; t < seconds && Game.isPlaying; t += Engine.frameTime) {
			Vector3 rocket = Game.ActiveBird.transform.position;
			RepeatResource ahead = Pipes().Where(p => p.transform.position.x > rocket.x - 0.5f).OrderBy(p => p.transform.position.x).FirstOrDefault();
			if (!Game.hasTappedTheScreen || rocket.y < (ahead == null ? 0 : ahead.transform.position.y) - 0.2f) Engine.Tap();
			Engine.Step();
		}
	}

	protected static RepeatResource[] Pipes() {
		return Object.FindObjectsOfType(typeof(RepeatResource)).Cast<RepeatResource>().Where(r => r.name.StartsWith("Pipe(")).ToArray();
	}

	/// <summary>Starts a round, taps once after the lockout and lets the rocket fall to the ground.</summary>
	protected static void PlayAndCrash() {
		Click("Play");
		Wait(0.6f);
		Engine.Tap();
		Fall();
	}

	protected static void Fall() {
		for (int i = 0; i < 500 && Game.isPlaying; i++) Engine.Step();
	}

	/// <summary>The digits that a NumberLabel shows.</summary>
	protected static string Digits(string label) {
		Transform t = Find(label).transform;
		return string.Concat(Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name[0]));
	}
}
