using UnityEngine;
using UnityEngine.UI;

public class LackMessage : MonoBehaviour {
	public GameObject Lack_Message;
	public Sprite [] Lack_Message_Sprite;
	int localNo;

	// Use this for initialization
	void Start () {
		localNo = PlayerPrefs.GetInt ("localNo");
		OpenFontChange ();
	}
	

	/// <summary>
	/// Runs once at Start: Korean uses sprite 0, Japanese uses sprite 1, and any other value uses
	/// sprite 2.
	/// </summary>
	void OpenFontChange(){
		if(localNo == (int)SystemLanguage.Korean){
			Lack_Message.GetComponent<Image>().sprite = Lack_Message_Sprite [0];
		}
		else if(localNo == (int)SystemLanguage.Japanese){
			Lack_Message.GetComponent<Image>().sprite = Lack_Message_Sprite [1];
		}
		else{
			Lack_Message.GetComponent<Image>().sprite = Lack_Message_Sprite [2];
		}
	}
}
