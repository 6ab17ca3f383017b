// Stand-in for the multiplayer server's client (AMPWF). No server is reached: the friends'
// highscores are what the server last sent, handed in through FriendsHighscoresReceived by the host
// or a test; null before.
using System.Collections.Generic;

public enum ErrorType
{
	Unknown
}

public static class AMPWFHandler
{
	static Dictionary<string, object>[] friendsHighscores;

	public static void FriendsHighscoresReceived(Dictionary<string, object>[] highscores, Dictionary<string, object> userHighscore)
	{
		friendsHighscores = highscores;
	}

	public static Dictionary<string, object>[] GetFriendsHighscores()
	{
		return friendsHighscores;
	}
}
