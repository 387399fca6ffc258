using UnityEngine;

/// <summary>
/// The leaderboard, through Unity's Social API.
/// </summary>
public class GameCenter {

	public void ReportScore(long _score, string _leaderboardId) {
		Social.ReportScore(_score, _leaderboardId, success => Debug.Log("GameCenter: score " + _score + (success ? " reported to " : " not reported to ") + _leaderboardId));
	}

	public void ShowLeaderboardUI() {
		Social.ShowLeaderboardUI();
	}
}
