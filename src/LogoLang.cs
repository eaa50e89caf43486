/*
 * Swaps the sprites on two popups to match the language number saved under "localNo", read once in
 * Start. An unset key reads as 0, which matches neither language and so picks the index 2 sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoLang : MonoBehaviour
{
	int localNo;
	public GameObject WigGachaPopup;
	public Sprite[] WigGachaPopup_Sprite;
	public GameObject PopUpMessage;
	public Sprite[] PopUpMessage_Sprite;
	
	void Start()
	{
		localNo = PlayerPrefs.GetInt("localNo");
		OpenFontChange();
	}
	
	/// <summary>
	/// Both sprite arrays need three entries, indexed 0 Japanese, 1 Korean, 2 other.
	/// </summary>
	void OpenFontChange()
	{	if (localNo == (int)SystemLanguage.Japanese)
		{
			WigGachaPopup.GetComponent<Image>().sprite = WigGachaPopup_Sprite[0];
			PopUpMessage.GetComponent<Image>().sprite = PopUpMessage_Sprite[0];
		}
		else if (localNo == (int)SystemLanguage.Korean)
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
