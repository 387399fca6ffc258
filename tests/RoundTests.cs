namespace Tests;

using UnityEngine;
using Xunit;

public class RoundTests : SceneTest
{
	[Fact]
	public void PlayStartsAFreshRound() {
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
		Assert.Single(Object.FindObjectsOfType(typeof(RepeatResource)), r => r.name.StartsWith("Pipe("));
		Assert.Empty(Object.FindObjectsOfType(typeof(ExplosionScript)));
		Assert.True(Find("tap").activeSelf);
		Assert.False(Find("logo").activeSelf);
		Assert.False(Find("gameover menu").activeSelf);
		Assert.False(Find("Play").activeSelf);
	}
}
