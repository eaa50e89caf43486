using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

/// <summary>
/// Title screen: plays the timed logo intro and handles optional sign-in, achievements and the
/// leaderboard.
/// </summary>
public class Title : MonoBehaviour
{
	public GameObject
		Caution,
		Black,
		Logo,
		Title_Name;
	public GameObject
		UFO;
	public Animator
		Hero_Ani;
	public GameObject
		Hero,
		Ki,
		Btn,
		BGM;
	public GameObject
		Movie_Btn;
	
	private int playCount;

    public Button m_LogInButton;
    public Button m_LogOutButton;
    // 로그인이 될때만 보여줄 객체들
    public GameObject[] m_HideObjectsWhenLogout;

    private float logoTimer = 0;

    /// <summary>
    /// Set in Awake once the player is signed in or the first sign-in attempt has ended, and kept
    /// for the session, so LogIn, LogOut, Achievement and Ranking work on every later visit of Title.
    /// </summary>
    private static bool gpgsInited = false;

    private bool isUserLogin
    {
        // The cast needs Social.Active to be the PlayGamesPlatform, which Activate in Awake
        // installs.
        get { return ((PlayGamesPlatform)Social.Active).IsAuthenticated(); }
    }

	void Awake()
	{
		//PlayGamesPlatform 활성화
		PlayGamesPlatform.Activate();
		//로그인 시도
		if (!Social.localUser.authenticated)
		{
			//로그인 시도 후 호출되는 콜백
			((PlayGamesPlatform)Social.Active).Authenticate(success =>
			{
				// Runs when the sign-in attempt ends, whether it succeeded or failed.
				ShowHideLogInOutButton();
                gpgsInited = true;
                
            }, true);
		}
		else
		{
			ShowHideLogInOutButton();
			gpgsInited = true;
		}

	    // Returns 0 when the key has never been saved.
	    playCount = PlayerPrefs.GetInt ("PlayCount");
	    Debug.Log ("playcount=" + playCount);
	}

	void Start () {
		Hero_Ani.CrossFade ("Dance_1", 1f);
	}

	void Update () {
		logoTimer += Time.deltaTime;

		// Each step jumps logoTimer to the end of its 0.1 second window, so it runs once and not
		// on every frame in the window.
		if(2f <= logoTimer && logoTimer < 2.1f)
		{
			Caution.SetActive(false);
			BGM.SetActive(true);
			logoTimer = 2.1f;
		}
		if(4.5f <= logoTimer && logoTimer < 4.6f)
		{
			Logo.SetActive(false);
			Black.SetActive(false);
			Title_Name.SetActive(true);
			logoTimer = 4.6f;
		}
        // At 6 seconds the buttons appear; the large negative value keeps the intro steps from
        // firing again.
        if(6f <= logoTimer)
		{
			Ki.SetActive(true);
			Btn.SetActive(true);
			logoTimer = -1000;
		}
	}

    //구글 로그인
    public void LogIn()
    {
        if (!gpgsInited)
        {
            return;
        }
        //처리중에 또 누르면 안되니까 버튼 비활성화
        m_LogInButton.enabled = false;

        //로그인 시도
        Social.localUser.Authenticate(success =>
        {
            //로그인 시도가 끝나면 다시 활성화
            m_LogInButton.enabled = true;

            // 로그인 쓰던 버튼이랑 로그아웃 버튼을 변경한다
            ShowHideLogInOutButton();
        });
    }

    //구글 로그아웃
    public void LogOut()
    {
        if (!gpgsInited)
        {
            return;
        }
        //로그아웃
        ((PlayGamesPlatform)Social.Active).SignOut();

        //로그인 로그아웃 버튼 변경
        ShowHideLogInOutButton();
    }

    //로그인/로그아웃 버튼 변경
    void ShowHideLogInOutButton()
    {
        // Signed in shows the log-out button and the logged-in objects; signed out shows the log-in
        // button and hides them.
        if (isUserLogin)
        {
            m_LogInButton.gameObject.SetActive(false);
            m_LogOutButton.gameObject.SetActive(true);

            foreach (var item in m_HideObjectsWhenLogout) {
                item.SetActive(true);
            }

        }
        else
        {
            m_LogInButton.gameObject.SetActive(true);
            m_LogOutButton.gameObject.SetActive(false);

            foreach (var item in m_HideObjectsWhenLogout) {
                item.SetActive(false);
            }

        }

    }

	public void Achievement()
    {
        if (!gpgsInited)
        {
            return;
        }
        Social.ShowAchievementsUI();
    }

    public void Ranking()
    {
        if (!gpgsInited)
        {
            return;
        }
        Social.ShowLeaderboardUI();
    }

	public void ChangeToOpeningScene()
	{
		// Frees memory before scene index 1 loads.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();	
		Application.LoadLevel(1);
	}

	public void Movie(){
		// Loads the opening scene by name, not by index.
		Application.LoadLevel("Opening");
	}
}
