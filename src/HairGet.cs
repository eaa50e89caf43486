/*
 * Runs a wig shop and a wig gacha. Owned wigs, the worn wig and the collection bonus are stored in
 * PlayerPrefs and reloaded in Awake. Buy spends a wig's listed price. Wig_Get spends 3000 carrots,
 * rolls a grade with Grade, then a wig inside that grade with WigGetPoint; three seconds later
 * WigCheckCourtine shows the result, which stays until Wig_Check clears it. Both paths add the
 * wig's collection bonus, recount owned wigs and report to GoogleSystem achievements. The popup
 * methods keep isPopup and GM.isPopup in step and move Result_GUI between y 10004 and y -546.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HairGet : MonoBehaviour {
	public GameObject Google;
	public GameObject Result_GUI;
	public Sprite[] wig;
	public Image[] wigName;
	public Image wigName2;
	public GameObject []Wig_ICon;
	public Sprite[] wig_Name;
	public Sprite[] Jp_wig_Name;
	public Sprite[] En_wig_Name;
	public GameObject Wig_Set;
	public GameObject WigGet_Pop;
	public GameObject WigGet_Gacha;
	public GameObject Wig_Warrning_Carrrot;
	public SpriteRenderer hairRenderer;
	public GameManager GM;

	public GameObject Result_Btn;
	public GameObject WigGetFail;
	public GameObject Wig_Check_Box2;
	public Image Wig_Image;
	/// <summary>
	/// One flag per entry of wig. Awake marks index 0 as owned even when no key is saved for it.
	/// </summary>
	bool[] hasWig;
	public int wigNo;
	public int justWigNo;
	public int hasCount;
	public int wigGetFailCount;
	public Text CollectionPoint_Text;
	public float totalCollectionBonus;
	public int[] wigValue;
	public int[] lifeBonus;
	public int[] carrotBonus;
	public int[] scoreBonus;
	public float[] collectionBonus;
	public float[] handSpeedChange;
	public int[] starValue;
	public GameObject[] StarPoint;

	public GameObject[] Btn_Select;
	public GameObject[] Btn_Buy;
	public GameObject LackMessage;

	/// <summary>
	/// Running sum of the collectionBonus entries for each wig gained, kept as a fraction and shown
	/// times 100, so 0.05 displays as 5%.
	/// </summary>
	float collectionPoint;
	int carrot;
	int wigGrade;
	int drawnWigNo;
	public AudioClip[] SoundEffect;

	int localNo;

	bool isPopup;


	void Awake(){
		// Btn_Buy and Btn_Select are indexed over the same range, so each needs at least
		// wig.Length entries.
		hasWig = new bool[wig.Length];
		hasWig [0] = true;
		for (int a = 0; a < hasWig.Length; a++) {
			if (PlayerPrefs.GetInt ("haswig[" + a + "]") == 1) {
				hasWig [a] = true;
				Btn_Buy [a].SetActive (false);
				Btn_Select [a].SetActive (true);
			}
			// wigNo starts as the worn wig saved by Wig_Select, so the hair sprite is restored on
			// load.
			wigNo = PlayerPrefs.GetInt ("Just_Wig_No");
			hairRenderer.sprite = wig [wigNo];
			wigGetFailCount = PlayerPrefs.GetInt ("wigGetFail");
		}

		collectionPoint = PlayerPrefs.GetFloat ("collectionBonus");
		CollectionPoint_Text.text = string.Format ("Collection Bonus = " + collectionPoint * 100f + "%");

		// localNo picks the name sprites: Korean uses wig_Name, Japanese uses Jp_wig_Name, and any
		// other value uses En_wig_Name.
		localNo = PlayerPrefs.GetInt ("localNo");
	}
	
	// Update is called once per frame
	void Update () {
		// This copy is overwritten every frame, so the local subtraction in Buy lasts only until
		// the next Update; GM holds the count that is actually changed.
		carrot = GM.carrot;
			
		if(Application.platform == RuntimePlatform.Android){
			if (Input.GetKeyDown (KeyCode.Escape) && isPopup == true) {
				// On Android, Back with a popup open waits 0.1 s, restores the time scale and
				// closes both panels.
				StartCoroutine (PopDown ());
			}
		}
	}

	IEnumerator PopDown(){
		yield return new WaitForSeconds (0.1f);
		Time.timeScale = 1;
		Wig_Set_Close ();
		WigGetClose ();
		GM.isPopup = false;
		yield return null;
	}

	IEnumerator WigCheckCourtine(){
		yield return new WaitForSeconds (3.0f);
		// WigGetPoint has already set wigNo to drawnWigNo, so the sprite and stars shown belong to
		// the drawn wig. StarPoint needs at least starValue[wigNo] entries.
		if (drawnWigNo <= 35) {
			Wig_Image.sprite = wig [wigNo];
			for(int a = 0; a < starValue[wigNo]; a++){
				StarPoint [a].SetActive (true);
			}
			hasWigCheck ();
			AchievemantHasWigCheck (hasCount);
			AchievemantWigNoCheck (wigNo);
		}
		Wig_Check_Box2.SetActive (true);
		yield return null;
	}

	IEnumerator WarringCourtine(){
		yield return new WaitForSeconds (3.0f);
		Wig_Warrning_Carrrot.SetActive (false);
		yield return null;
	}


	public void Wig_Get(){
		// The check is strictly greater, so a player with exactly 3000 carrots gets no draw. Grade
		// must run before WigGetPoint because WigGetPoint reads the wigGrade that Grade sets.
		if (carrot > 3000) {
			Result_GUI.transform.localPosition = new Vector3 (0, 10004, 0);
			Debug.Log ("wigGetFailCount = " + wigGetFailCount);
			GM.CarrotValueChange (-3000, 0);
			Grade ();
			WigGetPoint (wigGrade);
			if (localNo == (int)SystemLanguage.Korean) {
				wigName2.sprite = wig_Name [drawnWigNo];
			} else if(localNo == (int)SystemLanguage.Japanese) {
				wigName2.sprite = Jp_wig_Name [drawnWigNo];
			} else {
				wigName2.sprite = En_wig_Name [drawnWigNo];
			}

			WigGet_Pop.SetActive (false);
			WigGet_Gacha.SetActive (true);

			Result_Btn.SetActive (false);

			StartCoroutine (WigCheckCourtine ());

		}
	}

	public void Wig_Check(){
		isPopup = false;
		GM.isPopup = false;
		// Puts entry 36 of wig_Name and wig back into the result slots and hides every star, so
		// the next draw only turns on its own stars.
		wigName2.sprite = wig_Name [36];

		Wig_Image.sprite = wig [36];
		for (int a = 0; a < StarPoint.Length; a++) {
			StarPoint [a].SetActive (false);
		}
		Wig_Check_Box2.SetActive (false);
		Result_Btn.SetActive (true);
		Result_GUI.transform.localPosition = new Vector3 (0, -546, 0);
	}

	public void Wig_Get_Ok(){
		isPopup = false;
		GM.isPopup = false;
		WigGet_Gacha.SetActive (false);
		Result_Btn.SetActive (true);
		Result_GUI.transform.localPosition = new Vector3 (0, -546, 0);
	}

	public void Wig_Set_Open(){
		for (int a = 0; a < wigName.Length; a++) {
			if(localNo == (int)SystemLanguage.Korean){
				wigName [a].sprite = wig_Name [a];
			}
			else if(localNo == (int)SystemLanguage.Japanese){
				wigName [a].sprite = Jp_wig_Name [a];
			}
			else{
				wigName [a].sprite = En_wig_Name [a];
			}
		}
		WigGet_Pop.SetActive (false);
		Wig_Set.SetActive (true);
		isPopup = true;
		GM.isPopup = true;

		Result_GUI.transform.position = new Vector3 (0, 10004, 0);
	}

	public void Wig_Set_Close(){
		isPopup = false;
		GM.isPopup = false;
		Wig_Set.SetActive (false);
		Result_GUI.transform.localPosition = new Vector3 (0, -546, 0);
	}

	public void WigGetOpen(){
		Wig_Set.SetActive (false);
		Result_GUI.transform.localPosition = new Vector3 (0, 10004, 0);
		// Uses the same threshold as Wig_Get. Otherwise the carrot warning is shown, and
		// WarringCourtine hides it again 3 s later.
		if (carrot > 3000) {
			WigGet_Pop.SetActive (true);
			isPopup = true;
			GM.isPopup = true;
		} else {
			isPopup = false;
			GM.isPopup = false;
			Wig_Warrning_Carrrot.SetActive (true);
			Result_GUI.transform.localPosition = new Vector3 (0, -546, 0);
			StartCoroutine (WarringCourtine ());
		}
	}
	public void WigGetClose(){
		isPopup = false;
		GM.isPopup = false;
		WigGet_Pop.SetActive (false);
		Result_GUI.transform.localPosition = new Vector3 (0, -546, 0);
	}


	public void Wig_Select(int x){
		SoundPlay (1);
		hairRenderer.sprite = wig [x];
		// Saves the stats of wig x under fixed keys. x must be a valid index into all four bonus
		// arrays.
		PlayerPrefs.SetInt ("Just_Wig_No", x);
		PlayerPrefs.SetInt ("lifeBonus", lifeBonus[x]);
		PlayerPrefs.SetInt ("carrotBonus", carrotBonus[x]);
		PlayerPrefs.SetInt ("scoreBonus", scoreBonus[x]);
		PlayerPrefs.SetFloat ("handSpeedChange", handSpeedChange [x]);
	}

	public void Collection_Bonus(int a){
		// Example: a point of 0.10 plus a bonus of 0.02 gives 0.12, which shows as 12%.
		collectionPoint = collectionPoint + collectionBonus [a];
		CollectionPoint_Text.text = string.Format ("Collection Bonus = " + collectionPoint * 100f + "%");
		PlayerPrefs.SetFloat ("collectionBonus", collectionPoint);
	}

	public void Buy(int a){
		// Example: with a price of 500, 600 carrots buys the wig and 400 flashes the lack message.
		// The else-if covers every other case, so exactly one branch runs.
		if(carrot >= wigValue[a]){
			SoundPlay (0);
			PlayerPrefs.SetInt ("haswig[" + a + "]",1);
			carrot=carrot-wigValue[a];
			GM.CarrotValueChange (-wigValue[a], 0);
			Btn_Buy [a].SetActive (false);
			Btn_Select [a].SetActive (true);
			PlayerPrefs.SetInt ("haswig[" + a + "]",1);
			Collection_Bonus (a);
			hasWigCheck ();
			AchievemantHasWigCheck (hasCount);
			AchievemantWigNoCheck (a);
		}
		else if(carrot < wigValue[a]){
			StartCoroutine (LackMessageCourtine ());
		}
	}

	/// <summary>
	/// Turns LackMessage on and off twice at 0.3 s steps, about 1.2 s in total.
	/// </summary>
	IEnumerator LackMessageCourtine(){
		yield return new WaitForSeconds (0.3f);
		LackMessage.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		LackMessage.SetActive (false);
		yield return new WaitForSeconds (0.3f);
		LackMessage.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		LackMessage.SetActive (false);
		yield return null;
	}

	void Grade(){
		// The float range 0 to 2 includes both ends. For example, 0.6 gives grade 1, 0.87 gives
		// grade 4 and 0.995 gives grade 6. Rolls in (0.93, 0.98] or above 1 reach the else branch,
		// where the integer upper bound is exclusive, so it picks grade 1, 2 or 3.
		float wigPlob = Random.Range (0f, 2f);
		if (wigPlob <= 0.75f) {
			wigGrade = 1;
		} else if (wigPlob > 0.75f && wigPlob <= 0.8f) {
			wigGrade = 2;
		}else if (wigPlob > 0.8f && wigPlob <= 0.85f) {
			wigGrade = 3;
		} else if (wigPlob > 0.85f && wigPlob <= 0.9f) {
			wigGrade = 4;
		}else if (wigPlob > 0.9f && wigPlob <= 0.93f) {
			wigGrade = 5;
		}
		else if (wigPlob > 0.98f && wigPlob <= 0.999f) {
			wigGrade = 6;
		}
		else if (wigPlob > 0.999f && wigPlob <= 1) {
			wigGrade = 7;
		}
		else {
			wigGrade = Random.Range (1,4);
		}
	}

	void WigGetPoint (int wigLevel){
			// The integer upper bounds are exclusive: grade 1 draws 1 to 4, and grade 7 draws 33
			// to 35. Index 0 is never drawn. Since Grade only yields 1 to 7, every branch here is
			// covered.
			if(wigLevel == 1){
				drawnWigNo = Random.Range (1,5);
			}else if(wigLevel == 2){
				drawnWigNo = Random.Range (5,10);
			}else if(wigLevel == 3){
				drawnWigNo = Random.Range (10,15);
			}else if(wigLevel == 4){
				drawnWigNo = Random.Range (15,21);
			}else if(wigLevel == 5){
				drawnWigNo = Random.Range (21,28);
			}else if(wigLevel == 6){
				drawnWigNo = Random.Range (28,33);
			}else if(wigLevel == 7){
				drawnWigNo = Random.Range (33,36);
			}

		// A duplicate draw still runs these steps, so the wig's collection bonus is added again.
		hasWig [drawnWigNo] = true;
		PlayerPrefs.SetInt ("haswig[" + drawnWigNo + "]",1);
		wigNo = drawnWigNo;
		Collection_Bonus (drawnWigNo);
		Btn_Buy [drawnWigNo].SetActive (false);
		Btn_Select [drawnWigNo].SetActive (true);
		PlayerPrefs.SetInt ("Wig_No", wigNo);
		// Every completed draw resets the saved fail counter to 0.
		wigGetFailCount = 0;
		PlayerPrefs.SetInt ("wigGetFail", wigGetFailCount);
	}


	void hasWigCheck(){
		// Counts the PlayerPrefs keys rather than hasWig, so wigs bought through Buy, which only
		// sets the key, are counted too. If no key is found, nothing is saved.
		hasCount = 0;
		for (int a = 0; a < hasWig.Length; a++) {
			if (PlayerPrefs.GetInt ("haswig[" + a + "]") == 1) {
				hasCount++;
				PlayerPrefs.SetInt ("hasCount", hasCount);
			}
		}
	}

	void AchievemantHasWigCheck(int a){
		Google.GetComponent<GoogleSystem> ().Achievements_HasWig(a);
	}

	void AchievemantWigNoCheck(int a){
		Google.GetComponent<GoogleSystem> ().Achievements_WigNo (a);
	}

	void SoundPlay(int num){
		// Buy plays clip 0 and Wig_Select plays clip 1.
		GetComponent<AudioSource>().clip = SoundEffect[num];
		GetComponent<AudioSource> ().Play ();
	}
}
