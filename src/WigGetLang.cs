using UnityEngine;
using UnityEngine.UI;

public class WigGetLang : MonoBehaviour {

	private int localNo;

	public GameObject WigGachaPopup;
	public Sprite[] WigGachaPopup_Sprite;
	public GameObject PopUpMessage;
	public Sprite[] PopUpMessage_Sprite;
	
	// Use this for initialization
	void Start () {
		localNo = PlayerPrefs.GetInt("localNo");
		OpenFontChange();
	}

	/// <summary>
	/// Sprite index 0 is used for Korean, 1 for Japanese and 2 for any other value, so both arrays
	/// need three entries.
	/// </summary>
	void OpenFontChange () {
		if(localNo == (int)SystemLanguage.Korean)
		{
			WigGachaPopup.GetComponent<Image>().sprite = WigGachaPopup_Sprite[0];
			PopUpMessage.GetComponent<Image>().sprite = PopUpMessage_Sprite[0];
		}
		else if(localNo == (int)SystemLanguage.Japanese)
		{
			WigGachaPopup.GetComponent<Image>().sprite = WigGachaPopup_Sprite[1];
			PopUpMessage.GetComponent<Image>().sprite = PopUpMessage_Sprite[1];
		}
		else
		{
			WigGachaPopup.GetComponent<Image>().sprite = WigGachaPopup_Sprite[2];
			PopUpMessage.GetComponent<Image>().sprite = PopUpMessage_Sprite[2];
		}
	}
}
