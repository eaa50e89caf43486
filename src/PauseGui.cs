using UnityEngine;
using UnityEngine.UI;

public class PauseGui : MonoBehaviour {

    //포우즈 엠블럼
    public GameObject PauseGUI;

    public Image Pause_Text;
    public Sprite[] Pause_Text_Sprite;

    public Image Restart_BTN;
    public Sprite[] Restart_BTN_Sprite;

    public Image Resume_BTN;
    public Sprite[] Resume_BTN_Sprite;

    private int localNo;
    // Use this for initialization
    void Start()
    {
        localNo = PlayerPrefs.GetInt("localNo");

        // Korean keeps the default sprites. Japanese uses index 1 and any other code uses index 2.
        if (localNo == (int)SystemLanguage.Korean)
        {
        }
        else if (localNo == (int)SystemLanguage.Japanese)
        {
            Resume_BTN.sprite = Resume_BTN_Sprite[1];
            Restart_BTN.sprite = Restart_BTN_Sprite[1];
            Pause_Text.sprite = Pause_Text_Sprite[1];
        }

        else {
            Resume_BTN.sprite = Resume_BTN_Sprite[2];
            Restart_BTN.sprite = Restart_BTN_Sprite[2];
            Pause_Text.sprite = Pause_Text_Sprite[2];
        }

    }

    //재시작 버튼
    public void Restart()
    {
        // timeScale carries across scene loads, so it is reset before restarting.
        Time.timeScale = 1f;

        Application.LoadLevel(1);
    }
    //돌아가기 버튼
    public void Resume()
    {

        Time.timeScale = 1f;
        PauseGUI.SetActive(false);

    }
}
