// Stand-in for the OnClan leaderboard SDK: keeps the scores posted in this run and prints them, best
// first. No sign-in; nothing is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OnClanSDKHandler {
	public static readonly OnClanSDKHandler Instance = new OnClanSDKHandler();
	readonly List<int> scores = new List<int>();

	public void ConfigureOCSDK () { Debug.Log("OnClan configured"); }
	public void PostScore (int score) {
		scores.Add(score);
		Debug.Log("OnClan score posted: " + score);
	}
	public void ShowLeaderBoard () {
		Debug.Log("Leaderboard: " + string.Join(", ", scores.OrderByDescending(s => s)));
	}
}
