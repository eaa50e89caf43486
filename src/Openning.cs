/*
 * Shows the opening story pages. Start replaces the page sprites with the Japanese or English set
 * for any language code other than Korean. Update starts openningCorutin once, after a 1-second
 * countdown, to reveal the panel and the Next button. Each Next_Button press hides the current
 * page, cross-fades to the next "Scene" animation and reveals the button again 2 seconds later,
 * and the third press loads the "Loading" scene. On Android, Escape opens an exit popup that
 * pauses the BGM and nearly stops game time, and pressing it again closes the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Openning : MonoBehaviour {

    public GameObject Pannel;

    //넘어가는 페이지밤
    public GameObject[] Pages;

    //본인 페이지[언어에 따라 위치가 다름]
    public GameObject[] PagePiece;

    public Sprite[] Jp_Sprite;
    public Sprite[] En_Sprite;

    public GameObject ExitGUI;
    public AudioSource BGM;

    public Animator Page;

    private int pageNumber;

    public GameObject NextButton;
    public GameObject SkipButton;

    private int touchCount;

    float delay;

    private int localNo;
    // Use this for initialization

    void Start()

    {
        delay = 1f;

        localNo = PlayerPrefs.GetInt("localNo");

        // Korean keeps the placed sprites. PagePiece must be at least as long as the sprite array
        // used.
        if (localNo == (int)SystemLanguage.Korean)
        {
        }
        else if (localNo == (int)SystemLanguage.Japanese)
        {
            JpSpriteChange();
        }

        else
        {
            EnSpriteChange();
        }
    }

    private bool isExitPopup;
    void Update()
    {
        delay -= Time.deltaTime;

        if (delay <= 0)
        {
            StartCoroutine(openningCorutin());

            // The very large delay keeps the countdown from starting the coroutine again.
            delay = 99999f;
        }

        if(Application.platform == RuntimePlatform.Android)
        {
            // ExitPopUp sets isExitPopup only after its 0.1 s wait, so the check below does not
            // also fire in the same frame.
            if(Input.GetKeyDown(KeyCode.Escape) && !isExitPopup)
            {
                StartCoroutine(ExitPopUp());

            }

            if (Input.GetKeyDown(KeyCode.Escape) && isExitPopup)
            {
                StartCoroutine(ExitPopDown());


            }
        }
    }

    IEnumerator ExitPopUp()
    {
        yield return new WaitForSeconds(0.1f);
        isExitPopup = true;
        ExitGUI.SetActive(true);
           BGM.Pause();

        // A near-zero time scale stalls scaled-time motion and waits while the popup is open.
        Time.timeScale = 0.00001f;
        yield return null;

    }

    IEnumerator ExitPopDown()
    {

        // The time scale is restored before the 0.1 s wait, since a scaled wait at 0.00001 would
        // last about 10,000 s.
        Time.timeScale = 1f;
        isExitPopup = false;
        yield return new WaitForSeconds(0.1f);
        BGM.Play();
        ExitGUI.SetActive(false);
       

        yield return null;

    }

    IEnumerator openningCorutin()
    {

        yield return new WaitForSeconds(2f);

        Pannel.SetActive(true);


        NextButton.SetActive(true);


        yield return null;
    }

    IEnumerator startGameCorutin()
    {
        yield return new WaitForSeconds(1.5f);

        Application.LoadLevel("Loading");
        yield return null;
    }

    public void Next_Button()
    {
        // Pages needs entries for indices 0 to 2, which Next_Button reaches before it loads
        // "Loading".
        Pages[pageNumber].SetActive(false);
        NextButton.SetActive(false);
        SkipButton.SetActive(false);
        pageNumber++;

        // Page 1 plays "Scene1", page 2 plays "Scene2", and page 3 leaves for the "Loading" scene.
        if (pageNumber > 0 && pageNumber < 3)
        {
           
            Page.CrossFade("Scene" + pageNumber, 0f);
        }
        else if (pageNumber >= 3)
        {
            Application.LoadLevel("Loading");
        }

  

        StartCoroutine(openningCorutin());
    }

    void Loading()
   {
        NextButton.SetActive(false);
        SkipButton.SetActive(false);
        StartCoroutine(startGameCorutin());
    }

    public void Skip_Button()
    {
        Application.LoadLevel("Loading");

    }

    void JpSpriteChange()
    {
        for (int i = 0; i < Jp_Sprite.Length; i++)
        {
            PagePiece[i].GetComponent<Image>().sprite = Jp_Sprite[i];
        }
    }
    void EnSpriteChange()
    {
        for (int i = 0; i < En_Sprite.Length; i++)
        {
            PagePiece[i].GetComponent<Image>().sprite = En_Sprite[i];
        }
    }

    public void No_Exit()
    {
        StartCoroutine(ExitPopDown());
    }
}
