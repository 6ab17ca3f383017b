/*
 * A friend's leaderboard entry, ordered by sortDescendingFacebookFriend; avatar stays null until
 * assigned.
 */
using UnityEngine;

public class FacebookFriendRecord {

	public int rank;

	public int score;

	public string name;

	public Sprite avatar;

	public FacebookFriendRecord (int rank, int score, string name) {
		this.rank = rank;
		this.score = score;
		this.name = name;
	}
}
