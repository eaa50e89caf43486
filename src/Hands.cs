/*
 * Moves the left and right hands toward each other every frame, at a speed driven by
 * NoteGet.level, and shows a caution marker when the right hand gets close without a successful
 * note. Awake picks the effect sprite by the saved language and reads handSpeedChange from NoteGet
 * once. Start picks one random sprite set for all three hand renderers. LifeSpeed sets an extra
 * speed term, and touching an object named Hero calls NoteGet.Continue_Setting.
 */
using UnityEngine;

public class Hands : MonoBehaviour {
	public GameObject GUI;
	public GameObject Hand;
	public GameObject Left_Hand;
	public GameObject Right_Hand;
	public SpriteRenderer RendererLeftHand;
	public SpriteRenderer RendererRightHand;
	public SpriteRenderer RendererTwoHands;
	public Sprite[] Left_Hand_Sprite;
	public Sprite[] Right_Hand_Sprite;
	public Sprite[] Two_Hands_Sprite;
	public SpriteRenderer RendererHandEffect;
	public Sprite[] HandEffect_Sprite;
	public GameObject Caution;
	float handPos_x;
	float handSpeedChange;
	/// <summary>
	/// Static, so every instance shares the set index from 0 to 2 rolled in Start.
	/// </summary>
	static int handNo;
	float lifeSpeed;
	float handSpeeds;
	public float balance;
	public float timeBalance;
	bool successNote;
	bool isCaution;
	int level;
	int localNo;

	void Awake () {
		handSpeedChange = GUI.GetComponent<NoteGet> ().handSpeedChange;
		localNo = PlayerPrefs.GetInt ("localNo");
		if(localNo == (int)SystemLanguage.Korean){
			RendererHandEffect.sprite = HandEffect_Sprite [0];
		}
		else if(localNo == (int)SystemLanguage.Japanese){
			RendererHandEffect.sprite = HandEffect_Sprite [1];
		}
		else{
			RendererHandEffect.sprite = HandEffect_Sprite [2];
		}
	}
	// Use this for initialization
	void Start () {
		level = 1;
		handNo = Random.Range (0, 3);
		RendererLeftHand.sprite = Left_Hand_Sprite [handNo];
		RendererRightHand.sprite = Right_Hand_Sprite [handNo];
		RendererTwoHands.sprite = Two_Hands_Sprite [handNo];
		successNote = false;
		isCaution = false;
		LifeSpeed (0);
	}
	
	// Update is called once per frame
	void Update () {
		level = GUI.GetComponent<NoteGet> ().level;
		HandSpeed (level);
		Left_Hand.transform.Translate (Vector3.right * handSpeeds * Time.deltaTime);
		Right_Hand.transform.Translate (Vector3.left * handSpeeds * Time.deltaTime);
		handPos_x = Right_Hand.transform.position.x;
		successNote = GUI.GetComponent<NoteGet> ().successNote;
		// isCaution makes the marker appear once per approach. It is cleared only after the right
		// hand is back beyond x = 5.
		if (handPos_x <= 4.6f && successNote == false && isCaution == false) {
			isCaution = true;
			Caution.SetActive(true);
		}
		if(successNote == true){
			isCaution = true;
			Caution.SetActive(false);
		}
		if(handPos_x > 5f){
			Caution.SetActive(false);
			isCaution = false;
		}
	}

	void OnCollisionEnter(Collision collision){
	}

	void HandSpeed(int levels){
		// Example: with balance 0.1, handSpeedChange 0, level 3 and lifeSpeed 0, the speed is 0.25
		// + 0.3 = 0.55. Any result at or above 1.95 is clamped to 1.95.
		handSpeeds = 0.25f + (balance - handSpeedChange) * levels + lifeSpeed;
		if (handSpeeds >= 1.95f) {
			handSpeeds = 1.95f;
		}
	}

	public void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "Hero") {
			GameObject.Find("GUI").GetComponent<NoteGet> ().Continue_Setting ();
		}
	}

	public void LifeSpeed (float a){
		lifeSpeed = a;
	}
}
