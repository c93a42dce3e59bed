// Stand-in for the sign-in and leaderboard service (not the service itself): it keeps the best
// score sent to each of the two boards and prints what the service would show.
using System;
using UnityEngine;

public class LeaderboardService : MonoBehaviour {

	public int bestVault;
	public int bestCash;

	void Login () {
		Console.WriteLine("signed in");
	}

	void ShowLeaderBoards () {
		Console.WriteLine("leaderboards: vault " + bestVault + ", cash " + bestCash);
	}

	void submitToVault (int score) {
		bestVault = Math.Max(bestVault, score);
	}

	void submitToCash (int score) {
		bestCash = Math.Max(bestCash, score);
	}
}
