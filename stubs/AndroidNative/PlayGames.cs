// Stand-in for the Android plug-in's Play Games part: sign-in and the leaderboard need a device and
// Google's services, which are not rebuilt. Each call prints what it was asked.
using System;

namespace SA.Common.Pattern {
	// The one instance of T, made on first use.
	public static class Singleton<T> where T : new() {
		public static readonly T Instance = new T();
	}
}

public class GooglePlayConnection {
	public void Connect() {
		Console.WriteLine("play games: connect");
	}
}

public class GooglePlayManager {
	public void SubmitScoreById(string leaderboardId, long score) {
		Console.WriteLine("leaderboard " + leaderboardId + ": submit " + score);
	}

	public void ShowLeaderBoardById(string leaderboardId) {
		Console.WriteLine("leaderboard " + leaderboardId + ": show");
	}
}
