using UnityEngine;

public class Voice_Play : MonoBehaviour {

	public AudioClip[] Voice_Effect;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// num must be a valid index into Voice_Effect; needs an AudioSource on this object and
	/// restarts it with the new clip.
	/// </summary>
	public void VoicePlay (int num) {
		GetComponent<AudioSource>().clip = Voice_Effect[num];
		GetComponent<AudioSource>().Play();
	}
}
