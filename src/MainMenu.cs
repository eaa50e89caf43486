/*
 * Runs the main menu: it starts the music, syncs the saved language number to the device, sets the
 * subtitle sprite, then plays random hero dances on a two-second timer. On Android, Escape opens
 * an exit popup that pauses the music and nearly freezes time, and the play buttons pick the
 * Loading or Opening scene by a saved play count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	
	public GameObject ExitGUI;
	public GameObject Sub_Title;
	public Sprite[] Title_Name_Sprite;
	public Animator Hero_Ani;
	public GameObject Hero;
	public GameObject MainMenuBGM;
	public GameObject Fade;
	
	public AudioSource BGM;
	
	/// <summary>
	/// Static, so shared by every MainMenu instance; read from "PlayCount" in Start.
	/// </summary>
	static int playCount;
	
	public bool isPlaying;

	int prevn;
	int vn;
	float playTime;
	
	int localNo;
	
	bool isExitPopup = false;
	int isExitDown;	
	int btnHit;
	
	void Start() {
		
		MainMenuBGM.SetActive(true);
		
		playCount = PlayerPrefs.GetInt("PlayCount");
		localNo = PlayerPrefs.GetInt("localNo");
		
		int systemNo = Application.systemLanguage.GetHashCode();

		if (localNo != systemNo) {
			localNo = systemNo;
			PlayerPrefs.SetInt("localNo",localNo);
		}

		PlayerPrefs.SetInt("localNo",localNo);
		
		LangChange();
		
		isPlaying = false;
		
		isExitPopup = false;
	}
	
	void Update() {
		
		playTime += Time.deltaTime;
		
		// Past two seconds this starts HeroAni each frame until one of those coroutines, after its
		// 0.01 s wait, resets playTime to zero.
		if (playTime > 2.0f)
		{
			Fade.SetActive(false);
			StartCoroutine(HeroAni());
		}

		if (Application.platform == RuntimePlatform.Android) {
			
			if (Input.GetKeyDown(KeyCode.Escape) && !isExitPopup) {
				StartCoroutine(ExitPopUp());
			}
			if (Input.GetKeyDown(KeyCode.Escape) && isExitPopup) {
				StartCoroutine(ExitPopDown());
			}
		}
	}

	IEnumerator ExitPopUp() {
		
		yield return new WaitForSeconds(0.01f);
		ExitGUI.SetActive(true);
		isExitPopup = true;
		BGM.Pause();
		Time.timeScale = 0.001f;
		
		yield return null;
	}
	
	IEnumerator ExitPopDown() {

		Time.timeScale = 1.0f;
		isExitPopup = false;

		yield return new WaitForSeconds(0.01f);
		ExitGUI.SetActive(false);
		BGM.Play();

		yield return null;
	}
	
	IEnumerator HeroAni()
	{
		yield return new WaitForSeconds(0.01f);
		playTime = 0f;
		// Integer Random.Range excludes the upper bound, so vn is 1 to 19, and the loop rerolls
		// until it differs from the last pick, e.g. after 7 the next is never 7.
		do {
			vn = Random.Range(1, 20);	
		} while( prevn == vn);
		prevn = vn;
		Hero_Ani.CrossFade("Dance_"+vn,1f);
		yield return new WaitForSeconds(2f);

		yield return null;
	}
	
	public void LimitPlay() {

		// A count of one or more goes to "Loading"; zero, including an unset key, goes to
		// "Opening".
		if (playCount >= 1) {
			Application.LoadLevel("Loading");	
		} else {
			Application.LoadLevel("Opening");				
		}
	}
	
	public void NoLimitPlay() {

		if (playCount >= 1) {
			Application.LoadLevel("Loading");	
		} else {
			Application.LoadLevel("Opening");				
		}
	}
	
	void LangChange()
	{	if (localNo == (int)SystemLanguage.Japanese)
		{
			Sub_Title.GetComponent<Image>().sprite = Title_Name_Sprite[0];
		}
		else if (localNo == (int)SystemLanguage.Korean)
		{
			Sub_Title.GetComponent<Image>().sprite = Title_Name_Sprite[1];
		}
		else
		{
			Sub_Title.GetComponent<Image>().sprite = Title_Name_Sprite[2];
		}
	}
	
	public void OpeningOpen()
	{
		Application.LoadLevel("Opening");
	}
	
	public void No_Exit() {
		StartCoroutine(ExitPopDown());
	}
}
