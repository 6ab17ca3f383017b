/*
 * Gathers friends' highscores when a game starts and groups them by exact score for later lookup.
 * The game-start event triggers a rebuild: each raw dictionary becomes a FacebookFriendRecord, is
 * filed under its ST value, and each group is then sorted with sortDescendingFacebookFriend.
 * GetFacebookFriendsForScore reads the groups built by the latest rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ex2D.Utils;


public class FacebookFriendsCont : MonoBehaviour
{
	public Dictionary<string, object>[] currentFriendsHighscores;
	public Dictionary<int, List<FacebookFriendRecord>> currentSortFriendsHighscore;
	
	private static FacebookFriendsCont ins = null;
	
	public static FacebookFriendsCont Ins
	{
		get
		{
			// Searched once and cached; if no instance exists the search repeats on each access.
			if (ins == null)
				ins =  (FacebookFriendsCont) FindObjectOfType (typeof(FacebookFriendsCont));
			return ins;
		}
	}

	void OnDestroy() {		
		GameManager.eventStartGame -= HandleeventStartGame;
	}
	
	void Start() {
		GameManager.eventStartGame += HandleeventStartGame;
	}

	void HandleeventStartGame ()
	{
		GetFacebookFriendsHighScore();
	}
	
	public void GetFacebookFriendsHighScore() {
		// A fresh dictionary each call drops groups from the previous game; when the fetch returns
		// null it stays empty, so every lookup returns null.
		currentSortFriendsHighscore = new Dictionary<int, List<FacebookFriendRecord>>();
		
		currentFriendsHighscores = AMPWFHandler.GetFriendsHighscores();
		
		if (currentFriendsHighscores != null) {
			for (int i = 0; i < currentFriendsHighscores.Length; i++) {
				Debug.Log( currentFriendsHighscores[i]["Rk"].ToString() + ". " + currentFriendsHighscores[i]["N"].ToString() + " - " + currentFriendsHighscores[i]["ST"].ToString());
				
				// A missing Rk, N or ST key, or a non-numeric Rk or ST, throws and ends the loop.
				int ST = int.Parse(currentFriendsHighscores[i]["ST"].ToString());
				FacebookFriendRecord actualFriendHighscore = new FacebookFriendRecord(int.Parse(currentFriendsHighscores[i]["Rk"].ToString()),
				                                                                      ST,
				                                                                      currentFriendsHighscores[i]["N"].ToString());
				if (currentFriendsHighscores[i].ContainsKey("Pic") && (Sprite) currentFriendsHighscores[i]["Pic"] != null) {
					actualFriendHighscore.avatar = (Sprite) currentFriendsHighscores[i]["Pic"];					
				}

					
				// Friends sharing a score share one list, e.g. two with ST 120 both go under key
				// 120.
				if ( !currentSortFriendsHighscore.ContainsKey( ST ) ){			
					currentSortFriendsHighscore.Add( ST , new List<FacebookFriendRecord>());
				}
				currentSortFriendsHighscore[ST].Add( actualFriendHighscore );
			}
			
			foreach(KeyValuePair<int, List<FacebookFriendRecord>> aKVP in currentSortFriendsHighscore ){
				aKVP.Value.Sort(new sortDescendingFacebookFriend());
			}
			
		} else {
			Debug.Log("AMPWFHandler.GetFriendsHighscores() zwraca null");
		}
	}
	
	public List<FacebookFriendRecord> GetFacebookFriendsForScore( int score ){
		
		Debug.Log("[GetFacebookFriendsForScore]1 " + score );

		// Null only before the first rebuild; the cached list itself is returned, not a copy.
		if ( currentSortFriendsHighscore != null && currentSortFriendsHighscore.ContainsKey( score) ) {
			return currentSortFriendsHighscore[score];
		}
		
		
		return null;
	}

}
