/*
 * Shows one tutorial page and then loads scene 4 once Delay_Time reaches 2. Start swaps sprites to
 * match the stored language, and Update shows the page on its first frame, runs the countdown and,
 * on Android, toggles an exit popup with Escape. The popup slows time instead of stopping it.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {

	public GameObject ExitGUI;

	public GameObject[] Tutorials;
	public Sprite[] JpTutorialSprite, EnTutorialSprite;

	public AudioSource BGM;
	
	/// <summary>
	/// Static, so it persists across scene loads in a session; Random_Tutorial raises it from 0 to
	/// 1 once.
	/// </summary>
	private static int gameCount;

	public float Delay_Time;
	public bool Tutorial_On;
	
	private int localNo;
	private bool isExitPopup;

	// Use this for initialization
	void Start () {
		// Time.timeScale is global and persists across scene loads, so a value of 0.001 left by
		// the popup is cleared here.
		Time.timeScale = 1;

		Tutorial_On = false;

		// Korean keeps the sprites set in the scene, Japanese switches to the Jp set, and any other
		// value, including an unset 0, switches to English.
		localNo = PlayerPrefs.GetInt("localNo");

		if(localNo == (int)SystemLanguage.Korean){

		}else if(localNo == (int)SystemLanguage.Japanese){
			JpSpriteChange();
		}else{
			EnSpriteChange();
		}
	}
	
	// Update is called once per frame
	void Update () {
		Delay_Time += Time.deltaTime;

		if (Delay_Time >= 0f & Tutorial_On == false) {	
			Random_Tutorial();
			Tutorial_On = true;
		}
		
		// Delay_Time grows by scaled deltaTime, so while the popup holds timeScale at 0.001 this
		// countdown runs 1000 times slower.
		if (Delay_Time >= 2f && Tutorial_On == true)
		{
			Application.LoadLevel(4);
		}

		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyDown (KeyCode.Escape)
			    && isExitPopup == false)
			{
				StartCoroutine(ExitPopUp());
			}
			// Not an else: ExitPopUp sets isExitPopup only after its first wait, so a single press
			// starts only one coroutine.
			if (Input.GetKeyDown (KeyCode.Escape)
			    && isExitPopup == true)
			{
				StartCoroutine(ExitPopDown());
			}
		}	
	}

	IEnumerator ExitPopUp ()
	{
		yield return new WaitForSeconds(0.1f);
		
		isExitPopup = true;
		BGM.Pause();
		ExitGUI.SetActive(true);
		
		// Near zero rather than 0, so scaled waits and the countdown still advance, 1000 times
		// slower.
		Time.timeScale = 0.001f;
		
		yield return null;
	}
	
	IEnumerator ExitPopDown ()
	{
		// Restored before the wait; at scale 0.001, WaitForSeconds(0.1f) would take 100 real
		// seconds.
		Time.timeScale = 1f;
		isExitPopup = false;
		
		yield return new WaitForSeconds(0.1f);
		
		ExitGUI.SetActive(false);
		BGM.Play();
		
		yield return null;
	}

	/// <summary>
	/// The first call in a session shows page 0; later calls pick index 0 to 4, because integer
	/// Random.Range excludes the upper bound, so Tutorials needs at least five entries.
	/// </summary>
	void Random_Tutorial () {
		if (gameCount == 0) {
			Tutorials [0].SetActive (true);
			gameCount += 1;
		} 
		else if (gameCount >= 1) {
			int random_select = Random.Range (0, 5);
			Tutorials [random_select].SetActive (true);
		}
	}
	
	public void Skip () {
		Application.LoadLevel("Play");
	}

	/// <summary>
	/// Tutorials must be at least as long as JpTutorialSprite, and each entry needs a
	/// SpriteRenderer.
	/// </summary>
	void JpSpriteChange () {
		for (int i=0;i<JpTutorialSprite.Length;i++)
		{
			Tutorials[i].GetComponent<SpriteRenderer>().sprite = JpTutorialSprite[i];
		}
	}

	void EnSpriteChange () {
		for (int i=0;i<EnTutorialSprite.Length;i++)
		{
			Tutorials[i].GetComponent<SpriteRenderer>().sprite = EnTutorialSprite[i];
		}
	}
	
	public void No_Exit ()
	{
		isExitPopup = false;
		StartCoroutine(ExitPopDown());
	}
}
