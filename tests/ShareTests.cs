/*
 * Checks the end-of-round buttons: each test plays a round well, lets the rocket fall until the
 * round ends, keeps the final score, then clicks one button and checks the leaderboard or the last
 * URL the scene opened.
 */
namespace Tests;

using UnityEngine;
using Xunit;

public class ShareTests : SceneTest
{
	readonly int score;

	public ShareTests() {
		PlayWell(4.5f);
		Fall();
		score = Game.score;
		// Requiring at least two points makes sure the round really passed pipes before the score
		// appears in share texts.
		Assert.True(score >= 2);
	}

	[Fact]
	public void ScoreButtonReportsTheRoundToTheLeaderboard() {
		Click("Score");
		// [^1] is the last score on that board, the one this click reported.
		Assert.Equal(score, Social.scores["best_rockets"][^1]);
	}

	[Fact]
	public void FacebookSharesTheScore() {
		Click("Facebook");
		Assert.StartsWith("http://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fapps.example%2Fapp%2F", Application.lastOpenedURL);
		Assert.Contains("&t=%22I%27ve+just+scored%3A+" + score + "+on+", Application.lastOpenedURL);
	}

	[Fact]
	public void TwitterSharesTheScore() {
		Click("Twitter");
		Assert.StartsWith("https://twitter.com/intent/tweet?text=I%27ve+just+scored%3A+" + score + "+on+", Application.lastOpenedURL);
		Assert.Contains("+!+https%3A%2F%2Fapps.example%2Fapp%2F", Application.lastOpenedURL);
	}

	[Fact]
	public void StudioLinkOpensItsUrl() {
		Click("studio link");
		Assert.Equal("http://studio.example/games/", Application.lastOpenedURL);
	}

	[Fact]
	public void AdOpensTheConfiguredAddressAndNothingWithoutOne() {
		Click("ad");
		Assert.Equal("http://ads.example/min", Application.lastOpenedURL);

		// The scene is rebuilt, the URL cleared and a NetworkConfig reading "version" added; the
		// second click must then open nothing.
		Player.Scene.Build();
		Application.lastOpenedURL = null;
		new GameObject("config without ads").AddComponent<NetworkConfig>().configFile = "version";
		Click("ad");
		Assert.Null(Application.lastOpenedURL);
	}
}
