using UnityEngine;
using UnityEngine.UI;


public class OpenFontChanger : MonoBehaviour
{

    public GameObject OpenFont;

    public Sprite[] OpenFont_Sprite;

    // 설정 값 받아오기
    private int localNo;
    // Use this for initialization
    void Start()
    {
        localNo = PlayerPrefs.GetInt("localNo");
        OpenFontChange();
    }

    /// <summary>
    /// Korean uses sprite 0, Japanese uses sprite 1, and anything else, including an unset 0,
    /// uses sprite 2.
    /// </summary>
    void OpenFontChange()
    {

        if(localNo == (int)SystemLanguage.Korean)
           OpenFont.GetComponent<Image>().sprite = OpenFont_Sprite[0];

        else if(localNo == (int)SystemLanguage.Japanese)
        {
            OpenFont.GetComponent<Image>().sprite = OpenFont_Sprite[1];
        }

        else
        {
            OpenFont.GetComponent<Image>().sprite = OpenFont_Sprite[2];
        }
    }
}
