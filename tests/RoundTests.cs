/*
 * Drives the game scene end to end through SceneTest helpers (clicking named buttons, tapping,
 * pressing keys, stepping the engine and waiting) and checks the rocket, the pipes, labels, menus
 * and the camera. The three classes cover one round, scoring and crashes, and the menus. Facts
 * read game state through the static Game members and find scene objects by name.
 */
namespace Tests;

using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : SceneTest
{
	[Fact]
	public void PlayStartsAFreshRound() {
		// Half a second after the crash the explosions are still present, so Play must clear them
		// along with the old rocket.
		PlayAndCrash();
		Wait(0.5f);
		Assert.NotEmpty(Object.FindObjectsOfType(typeof(ExplosionScript)));
		GameObject oldRocket = Game.ActiveBird.gameObject;

		Click("Play");
		Engine.Step();

		Assert.True(Game.isPlaying);
		Assert.Equal(0, Game.score);
		Assert.True(oldRocket == null);
		Assert.Equal("Rocket(Clone)", Game.ActiveBird.name);
		Assert.True(Game.ActiveBird.gameObject.activeSelf);
		Assert.Single(Pipes());
		Assert.Empty(Object.FindObjectsOfType(typeof(ExplosionScript)));
		Assert.True(Find("tap").activeSelf);
		Assert.False(Find("logo").activeSelf);
		Assert.False(Find("gameover menu").activeSelf);
		Assert.False(Find("Play").activeSelf);
	}

	[Fact]
	public void TapLiftsTheRocketAfterTheLockout() {
		Click("Play");
		// A tap straight after Play is ignored, with no tap flag and no sound; half a second later
		// the same tap is taken.
		Engine.Tap();
		Engine.Step();
		Assert.False(Game.hasTappedTheScreen);
		Assert.False(Game.audio.isPlaying);

		Wait(0.5f);
		Engine.Tap();
		Engine.Step();
		Wait(0.1f);

		Assert.True(Game.hasTappedTheScreen);
		Assert.True(Game.audio.isPlaying);
		Assert.False(Find("tap").activeSelf);
		Assert.True(Game.ActiveBird.transform.position.y > 0);
		// After the lift the rocket points upward, z between 1 and 90 degrees, and the first pipe
		// is left of x 4.5.
		Assert.InRange(Game.ActiveBird.transform.eulerAngles.z, 1, 90);
		Assert.True(Pipes()[0].transform.position.x < 4.5f);
	}

	[Fact]
	public void RocketStaysBelowTheTopFallsAndTilts() {
		Click("Play");
		Wait(0.6f);
		// 75 taps in a row push the rocket up to its ceiling at y 2.9, which it must not pass on
		// any step.
		for (int i = 0; i < 75; i++) {
			Engine.Tap();
			Engine.Step();
			Assert.True(Game.ActiveBird.transform.position.y <= 2.9f);
		}
		float top = Game.ActiveBird.transform.position.y;
		Assert.Equal(2.9f, top, 3);
		var flames = new System.Collections.Generic.HashSet<float>();
		// With no taps for 40 steps it drops and tilts nose-down, z between 270 and 359, that is
		// -90 to -1 degrees, while the flame's y scale takes more than one value.
		for (int i = 0; i < 40; i++) {
			Engine.Step();
			flames.Add(Game.ActiveBird.fire.localScale.y);
		}
		Assert.True(Game.ActiveBird.transform.position.y < top);
		Assert.InRange(Game.ActiveBird.transform.eulerAngles.z, 270, 359);
		Assert.True(flames.Count > 1);
	}
}

public class ScoreTests : SceneTest
{
	[Fact]
	public void PipesScrollAndEachNewPipeScores() {
		// 7.5 seconds of good flying must pass 3 or 4 pipes, each scoring once, and the label must
		// show the same digits.
		PlayWell(7.5f);

		Assert.True(Game.isPlaying);
		Assert.InRange(Game.score, 3, 4);
		Assert.Equal(Game.score.ToString(), Digits("score label"));
		Assert.All(Pipes(), p => Assert.InRange(p.transform.position.x, -5, 4.5f));
		Assert.All(Pipes(), p => Assert.InRange(p.transform.position.y, -1, 1));
		// Every PipeScript part left of x -0.8 must be red and every other one white.
		Assert.Contains(Pipes(), p => p.transform.position.x < -0.8f);
		foreach (PipeScript part in Object.FindObjectsOfType(typeof(PipeScript)))
			Assert.Equal(part.transform.position.x < -0.8f ? Color.red : Color.white, part.renderer.material.color);
	}

	[Fact]
	public void CrashShowsExplosionsAndKeepsTheBestAcrossRestarts() {
		PlayWell(4.5f);
		Fall();
		int score = Game.score;
		Assert.True(score >= 2);
		Assert.False(Game.ActiveBird.gameObject.activeSelf);
		var explosions = new System.Collections.Generic.HashSet<Object>();
		// Explosions come and go between steps, so they are gathered into a set over 100 steps:
		// five distinct ones, and none left at the end.
		for (int i = 0; i < 100; i++) {
			explosions.UnionWith(Object.FindObjectsOfType(typeof(ExplosionScript)));
			Engine.Step();
		}
		Assert.Equal(5, explosions.Count);
		Assert.Empty(Object.FindObjectsOfType(typeof(ExplosionScript)));
		Assert.True(Find("gameover menu").activeSelf);
		Assert.Equal(score.ToString(), Digits("gameover score"));
		Assert.Equal(score.ToString(), Digits("gameover best score"));

		// Rebuilding the scene and crashing at once gives a score of 0, while the best from the
		// earlier round is kept.
		Player.Scene.Build();
		PlayAndCrash();

		Assert.Equal("0", Digits("gameover score"));
		Assert.Equal(score.ToString(), Digits("gameover best score"));
	}

	[Fact]
	public void DroppedItemSticksToTheGroundRidesAlongAndGoesWithIt() {
		Click("Play");
		Wait(0.6f);
		while (Object.FindObjectOfType(typeof(DropItem)) == null) {
			Engine.Tap();
			Engine.Step();
		}
		DropItem item = (DropItem)Object.FindObjectOfType(typeof(DropItem));
		Fly(1);
		Assert.True(Game.isPlaying);
		// Once on the ground the item turns kinematic and rests between y -2.3 and -2.
		Assert.True(item.rigidbody.isKinematic);
		Vector3 stuck = item.transform.position;
		Assert.InRange(stuck.y, -2.3f, -2);

		Fly(0.5f);
		// In half a second it moves 0.75 left, 1.5 units a second, checked to one decimal place,
		// at the same height.
		Assert.Equal(stuck.x - 0.75f, item.transform.position.x, 1);
		Assert.Equal(stuck.y, item.transform.position.y, 3);

		// Destroying every ground piece, the clones and the original, must remove the item within
		// 0.1 s.
		foreach (GameObject ground in Engine.objects.Where(g => g.name.StartsWith("Ground(")).ToList()) Object.Destroy(ground);
		Object.Destroy(Find("Ground"));
		Wait(0.1f);
		Assert.True(item == null);
	}
}

public class MenuTests : SceneTest
{
	[Fact]
	public void HomeGoesBackToTheLogo() {
		PlayAndCrash();
		Click("Home");
		Assert.True(Find("logo").activeSelf);
		Assert.False(Find("gameover menu").activeSelf);
		Assert.Empty(Pipes());
		// Home also clears the pipes and puts the rocket back at height 0.
		Assert.Equal(0, Game.ActiveBird.transform.position.y);
	}

	[Fact]
	public void EscapeClosesTheMenuThenQuits() {
		bool quit = false;
		System.Action onQuit = () => quit = true;
		// Application.quitting is static, so the handler is removed before the last assert, which
		// could otherwise fail and leave it attached.
		Application.quitting += onQuit;
		PlayAndCrash();
		// The first Escape closes the game-over menu back to the logo without quitting; the
		// second, from the logo, quits.
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.False(Find("gameover menu").activeSelf);
		Assert.True(Find("logo").activeSelf);
		Assert.False(quit);
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Application.quitting -= onQuit;
		Assert.True(quit);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes() {
		PlayAndCrash();
		Click("Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(Color.red, Find("Sound").GetComponent<SpriteRenderer>().material.color);
		// Each press also plays the button sound, and the button is red while muted and white
		// again after unmuting.
		Assert.True(ButtonSound.GetInstance().audio.isPlaying);
		Click("Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(Color.white, Find("Sound").GetComponent<SpriteRenderer>().material.color);
	}

	[Fact]
	public void CameraKeepsTheVisibleWidth() {
		Engine.Step();
		// The size is the half-width over the aspect: 3.95 / (1024 / 768) ≈ 2.9625 in landscape;
		// after a step in portrait, switching back with no step keeps 1.36 / (768 / 1024) ≈
		// 1.8133.
		Assert.Equal(3.95f / (1024f / 768), Camera.main.orthographicSize, 4);
		UnityEngine.Screen.SetResolution(768, 1024, true);
		Engine.Step();
		UnityEngine.Screen.SetResolution(1024, 768, true);
		Assert.Equal(1.36f / (768f / 1024), Camera.main.orthographicSize, 4);
	}

	[Fact]
	public void DecorEasesUprightAndTheBackgroundReplaysInPlay() {
		// The background animation is not playing on the title screen even after 3 seconds, but is
		// playing 3 seconds into a round.
		Wait(3);
		Assert.False(Find("RocketBG").GetComponent<Animation>().isPlaying);
		Click("Play");
		Transform head = Game.ActiveBird.transform.Find("head"), hand = Game.ActiveBird.transform.Find("hand");
		// One step from 30 degrees brings the head to 18 and the hand to 27, so they keep 60% and
		// 90% of their tilt per step.
		head.eulerAngles = hand.eulerAngles = new Vector3(0, 0, 30);
		Engine.Step();
		Assert.Equal(18, head.eulerAngles.z, 3);
		Assert.Equal(27, hand.eulerAngles.z, 3);
		Wait(3);
		Assert.True(Find("RocketBG").GetComponent<Animation>().isPlaying);
	}
}
