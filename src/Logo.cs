/*
 * Shows a splash screen whose caution image is chosen by device language, hides that image after
 * three seconds and loads scene index 1 two seconds later. Awake sets the sprite before the first
 * frame, Start launches the timed coroutine, and Update toggles an exit popup on Escape, stopping
 * time while it shows.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Logo : MonoBehaviour
{
	public GameObject Caution;
	public GameObject LogoImage;
	public Image Caution_Image;
	public GameObject ExitGUI;
	public Sprite[] Caution_Sprite;

	int localNo;
	bool isExitPopup = false;
	
	void Awake() {
		
		// The saved "localNo" is replaced by the current system language whenever they differ, so
		// the choice below follows the device setting.
		localNo = PlayerPrefs.GetInt("localNo");
		int systemNo = Application.systemLanguage.GetHashCode();

		if (localNo != systemNo) {
			localNo = systemNo;
			PlayerPrefs.SetInt("localNo",localNo);
		}

		// Caution_Sprite needs three entries: 0 for Japanese, 1 for Korean, 2 for every other
		// language.
		if (localNo == (int)SystemLanguage.Japanese)
		{
			Caution_Image.sprite = Caution_Sprite[0];
		}
		else if (localNo == (int)SystemLanguage.Korean)
		{
			Caution_Image.sprite = Caution_Sprite[1];
		}
		else
		{
			Caution_Image.sprite = Caution_Sprite[2];
		}
	}
	
	void Start()
	{
		StartCoroutine(logoStart());
	}
	
	void Update(){
		
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape) && !isExitPopup) {
				Time.timeScale = 0.0f;
				ExitGUI.SetActive(true);
				isExitPopup = true;	
			} else if (Input.GetKeyDown(KeyCode.Escape) && isExitPopup)	 {
				Time.timeScale = 1.0f;
				isExitPopup = false;
				ExitGUI.SetActive(false);
			}
		}
		
		else if (Input.GetKeyDown(KeyCode.Escape) && !isExitPopup) {
			Time.timeScale = 0.0f;
			ExitGUI.SetActive(true);
			isExitPopup = true;	
		} else if (Input.GetKeyDown(KeyCode.Escape) && isExitPopup)	 {
			Time.timeScale = 1.0f;
			isExitPopup = false;
			ExitGUI.SetActive(false);
		}
		
	}

	IEnumerator logoStart()
	{
		// WaitForSeconds runs on scaled time, so this countdown halts while the exit popup holds
		// timeScale at 0.
		yield return new WaitForSeconds(3f);
		Caution.SetActive(false);
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(1);
		
		yield return null;
	}
}
