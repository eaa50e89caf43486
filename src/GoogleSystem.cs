/*
 * Connects the game to Google Play Games. On Start it activates the platform with debug logging
 * and runs a coroutine that waits two seconds, then signs the user in unless the static log flag
 * is already 1 or play mode has been set. The authentication callback sets that flag, and the flag
 * decides whether the achievements and leaderboard screens open. The other public methods take
 * scores or counts from game code and report fixed achievements at full progress once thresholds
 * are met, or submit a score and then show the leaderboard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;

public class GoogleSystem : MonoBehaviour {
	string leaderboard="YOUR_LEADERBOARD_ID";
	/// <summary>
	/// Shared by every instance of this class: 1 after a successful sign-in and 0 after a failed
	/// one. Being static, it keeps its value across scene loads.
	/// </summary>
	static int log = 0;
	int highScore=0;
	bool isPlaying=false;
	void Awake()
	{
		// Loads the saved best score; GetInt yields 0 when the key is absent.
		highScore = PlayerPrefs.GetInt ("highScore");
	}
	// Use this for initialization
	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate ();
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		StartCoroutine(startLoginCorutin());
	}

	// Update is called once per frame
	void Update () {
	}
	IEnumerator startLoginCorutin()
	{
		// Waits two seconds before deciding whether to sign in, so a call to Playing(1) within
		// that window skips the automatic login.
		yield return new WaitForSeconds (2.0f);
		if (log != 1) {
			if (isPlaying==false) {
				Log_in();
			}
		}
		yield return null;
	}
	public void Log_in()
	{
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("You've successfully logged in");
				log=1;
			}
			else{log=0;
				Debug.Log("Login failed for some reason");
			}

		});
	}
	public void Achievement_FirstPlay()
	{
		Social.ReportProgress ("YOUR_ACHIEVEMENT_FIRST_PLAY_ID", 100.0f, (bool success)=> {
			if (success){}
		});
	}
	public void Achievements_HighScore(int c)
	{
		highScore = c;
		if (highScore == 0) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_SCORE_ZERO_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
		// Thresholds stack: a score of 350000 reports the 100K and 300K achievements but not the
		// 500K or 1M ones.
		if (highScore >=100000) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_SCORE_100K_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
		if (highScore > 100000 && highScore >=300000) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_SCORE_300K_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
		if (highScore > 300000 && highScore >=500000) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_SCORE_500K_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
		if (highScore > 500000 && highScore >=1000000) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_SCORE_1M_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
	}
	public void Achievement_View()
	{
		Log_in ();
		// Opens the achievements screen only if log already reads 1; otherwise sign-in is
		// requested once more.
		if (log == 1) {
			Social.ShowAchievementsUI ();
		}
		if(log!=1)
		Log_in ();
	}
	public void Achievements_WigNo(int c)
	{
		if (c == 29) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_WIG_NO_29_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
		if (c == 33) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_WIG_NO_33_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
	}
	public void Achievements_LifeBonus(int c)
	{
		if (c >= 2) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_LIFE_BONUS_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
	}
	public void Achievements_HasWig(int c)
	{
		if (c >=2) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_HAS_WIG_2_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
		// Counts stack like the score tiers: c = 12 reports the 2 and 10 tiers only.
		if (c > 2 && c >=10) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_HAS_WIG_10_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
		if (c > 10 && c >=20) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_HAS_WIG_20_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
		if (c > 20 && c >=30) {
			Social.ReportProgress ("YOUR_ACHIEVEMENT_HAS_WIG_30_ID", 100.0f, (bool success)=> {
				if (success){}
			});
		}
	}
	//leaderaboard
	public void LeaderBoard(int e)
	{
		highScore = e;
		// Submits the score and opens this leaderboard's screen only from the success callback.
		Social.ReportScore (highScore, leaderboard , (bool success) => {
			if(success){
				((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
			}else{
			}

		});
	}
	public void LeaderBoard_View()
	{
		Log_in ();
		if (log == 1) {
			Social.ShowLeaderboardUI ();
		}
		if(log!=1)
		Log_in();
	}
	/// <summary>
	/// Only 0 and 1 change isPlaying; any other value leaves it as it is.
	/// </summary>
	public void Playing(int a)
	{
		if (a == 0) {
			isPlaying = false;
		} else if (a == 1) {
			isPlaying=true;
		}
	}
}
