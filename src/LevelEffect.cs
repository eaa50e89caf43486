/*
 * Plays crowd, back dancer and ring animations when NoteGet reports a successful note, choosing
 * the effects by level. Update polls NoteGet every frame. isBackDanced blocks a new LevelEvent
 * until 1.2 s after the last one started, so a successNote that stays true fires at most once per
 * 1.2 s. On game over the four effect objects are hidden again on every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelEffect : MonoBehaviour {
	public Animator RingMan_Ani;
	public Animator Mobs_Ani;
	public Animator BackDancer_Ani;
	public GameObject RingMan;
	public GameObject Mobs;
	public GameObject BackDancer;
	public GameObject GUI;
	int beforeLevel;
	int level = 1;
	bool suceesNote;
	bool isBackDanced;
	bool isGameover;
	public GameObject LineEffect;

	public Image [] BackDancerLeft;
	public Sprite [] BackDancerLeft_Image;
	public Image [] BackDancerRight;
	public Sprite [] BackDancerRight_Image;
	public Image RingManLeft;
	public Sprite [] RingManLeft_Image;
	public Image RingManRight;
	public Sprite [] RingManRight_Image;
	public AudioClip [] Cheer_Sound;

	// Use this for initialization
	void Start () {
		beforeLevel = 1;
	}
	
	// Update is called once per frame
	void Update () {
		level = GUI.GetComponent<NoteGet> ().level;
			isGameover = GUI.GetComponent<NoteGet> ().isGameOver;
		suceesNote = GUI.GetComponent<NoteGet> ().successNote;

		if(suceesNote && isBackDanced == false) {
			StartCoroutine (LevelEvent ());
		}

		if (isGameover == true) {
			RingMan.SetActive (false);
			Mobs.SetActive (false);
			BackDancer.SetActive (false);
			LineEffect.SetActive (false);
		}
	}
		

	IEnumerator LevelEvent(){
		isBackDanced = true;
		// Levels 1 and 2 trigger no mob animation, levels 3 and 4 trigger Mobs#1, 5 and 6 trigger
		// Mobs#2, and 7 or higher trigger Mobs#3 and turn on LineEffect. In this class, LineEffect
		// is switched off again only on game over.
		if((level >= 3 && level < 5)){
			Mobs_Ani.SetTrigger ("Mobs#1");
		}
		else if((level >= 5 && level < 7)){
			Mobs_Ani.SetTrigger ("Mobs#2");
		}
		else if(level >= 7){
			Mobs_Ani.SetTrigger ("Mobs#3");
			LineEffect.SetActive (true);
		}
		BackDancing ();
		yield return new WaitForSeconds (1.2f);
		isBackDanced = false;

		yield return null;
	}

	IEnumerator BackDance(){
		yield return new WaitForSeconds (0.1f);
		// Below level 5 the back dancers get no trigger.
		if(level >= 5 && level < 7){
			BackDancer_Ani.SetTrigger ("LowLevel");
		}
		if(level >= 7){
			BackDancer_Ani.SetTrigger ("HighLevel");
		}
		yield return null;
	}

	IEnumerator RingDance(){
		// X picks the side (0 or 1), and A or B picks a sprite from 0 to 2, because the integer
		// upper bound is exclusive. Below level 7 nothing is shown.
		int X = Random.Range (0, 2);
		int A = Random.Range (0, 3);
		int B = Random.Range (0, 3);
		yield return new WaitForSeconds (0.1f);
		if(X == 0 && level >= 7){
				RingManLeft.GetComponent<Image> ().sprite = RingManLeft_Image [A];
				RingMan_Ani.SetTrigger ("RingManLeft");
		}
		else if(X == 1 && level >= 7){
				RingManRight.GetComponent<Image> ().sprite = RingManRight_Image [B];
				RingMan_Ani.SetTrigger ("RingManRight");
		}
		yield return null;
	}

	void BackDancing (){
		// Each of the four dancers gets its own random sprite, so each image array needs three
		// sprites and each dancer array needs two images.
		int a = Random.Range (0, 3);
		int b = Random.Range (0, 3);
		int c = Random.Range (0, 3);
		int d = Random.Range (0, 3);
		BackDancerLeft [0].GetComponent<Image> ().sprite = BackDancerLeft_Image [a];
		BackDancerLeft [1].GetComponent<Image> ().sprite = BackDancerLeft_Image [b];
		BackDancerRight [0].GetComponent<Image> ().sprite = BackDancerRight_Image [c];
		BackDancerRight [1].GetComponent<Image> ().sprite = BackDancerRight_Image [d];
		StartCoroutine (BackDance());
		StartCoroutine (RingDance ());
	}


	void SoundPlay(int num){
		// num must index Cheer_Sound; the clip replaces whatever the AudioSource held.
		GetComponent<AudioSource>().clip = Cheer_Sound[num];
		GetComponent<AudioSource> ().Play ();
	}
}
