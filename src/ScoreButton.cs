/*
 * Reports the current score to the leaderboard named by gcLeaderboardId, then opens the
 * leaderboard view.
 */
using UnityEngine;

public class ScoreButton : Button {

	public string gcLeaderboardId = string.Empty;
	
	protected override void OnClick()
	{
		Debug.Log("Do score stuff");
		Singleton<GameCenter>.GetInstance()
			.ReportScore(MonoSingletonPersistent<GameController>.GetInstance().score, gcLeaderboardId);
		Singleton<GameCenter>.GetInstance()
			.ShowLeaderboardUI();
	}
}
