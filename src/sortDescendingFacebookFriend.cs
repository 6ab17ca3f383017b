using System.Collections.Generic;

/// <summary>
/// Highest score first; equal scores keep the leaderboard's order, best rank first.
/// </summary>
public class sortDescendingFacebookFriend : IComparer<FacebookFriendRecord> {

	public int Compare (FacebookFriendRecord a, FacebookFriendRecord b) {
		if (a.score != b.score) {
			return b.score.CompareTo(a.score);
		}
		return a.rank.CompareTo(b.rank);
	}
}
