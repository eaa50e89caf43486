using UnityEngine;

public class Bgm : MonoBehaviour {

	public AudioClip[] songs;

	// Use this for initialization
	void Awake () {


		}

	void Start () {
		// The AudioSource is enabled before Play is called, because a disabled source does not
		// play.
		GetComponent<AudioSource>().enabled = true;
		GetComponent<AudioSource>().Play ();
	
	}
	
	// Update is called once per frame
	void Update () {

		}
}
