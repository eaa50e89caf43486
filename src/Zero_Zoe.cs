using UnityEngine;

public class Zero_Zoe : MonoBehaviour {

	public GameObject ZeroZoe;

	private float delay = 0;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		delay += Time.deltaTime;

		// Clicks are ignored for the first 7.5 seconds; after that the first click frees memory
		// and loads scene 3.
		if(delay > 7.5f){
			if(Input.GetMouseButtonDown(0)){
				System.GC.Collect();
				Resources.UnloadUnusedAssets();
				Application.LoadLevel(3);
			}
		}
	}
}
