using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
using System;

public class Exit_Android : MonoBehaviour {

    public GameObject Exit_GUI;
    public GameObject Exit_Text;
    public Sprite[] Exit_Text_Sprite;
    private int localNo;
	// Use this for initialization
	void Start () {
        localNo = PlayerPrefs.GetInt("localNo");
        OpenFontChange();
	}

    /// <summary>
    /// Korean uses sprite 0 and Japanese uses sprite 1. Any other value, including the 0 read from
    /// an unset key, uses sprite 2.
    /// </summary>
    void OpenFontChange()
    {
        if (localNo == (int)SystemLanguage.Korean)
        {
            Exit_Text.GetComponent<Image>().sprite = Exit_Text_Sprite[0];
        }
        else if(localNo == (int)SystemLanguage.Japanese)
        {
            Exit_Text.GetComponent<Image>().sprite = Exit_Text_Sprite[1];
        }
        else
        {
            Exit_Text.GetComponent<Image>().sprite = Exit_Text_Sprite[2];
        }
    }
    
    public void Exit_Yes()
    {
        // Normal time is restored because the exit popup runs at a time scale of 0.001.
        Time.timeScale = 1;
       
        System.GC.Collect();
        Resources.UnloadUnusedAssets(); 

        Application.Quit();
        // The process is killed right after Quit, so nothing after this line runs.
        Process.GetCurrentProcess().Kill();
    }
    public void Exit_No()
    {
        // The time scale goes back to 1 before the popup hides, which undoes the slowdown from the
        // popup.
        Time.timeScale = 1;
        Exit_GUI.SetActive(false);
    }


}
