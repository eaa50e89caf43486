/*
 * Activates Google Play Games with logging and resets the time scale to 1. It requests sign-in
 * unless this class's own static log flag already records a success, which the callback sets.
 */
using UnityEngine;
using GooglePlayGames;

public class Google_Login : MonoBehaviour {
	static int log = 0;
	// Use this for initialization
	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate ();
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		Time.timeScale = 1;
		if (log != 1) {
			Log_in ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void Log_in()
	{
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("You've successfully logged in");
				log=1;
			}
			else
			{
				log=0;
				Debug.Log("Login failed for some reason");
			}
		});
	}
}
