/*
 * Runs one play session. Awake loads saved counters from PlayerPrefs and increments PlayCount.
 * Update copies combo and score from the NoteGet component on GUI, animates the shown score and
 * particle sizes, starts the tutorial at 1.5 s, and opens results 6.5 s after GameOver. The end
 * path runs GameOver or Result_Skip, then Result, Judge and later CarrotGet: Judge turns the final
 * combo count into resultPoint 1–4, which picks the face sprite, the voice and the carrot reward
 * range. On Android, Escape toggles a pause popup during play and an exit popup after game over,
 * and both popups set Time.timeScale to 0.001.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class GameManager : MonoBehaviour {

    public GameObject Btn_Achieve;
    public GameObject Btn_LeaderBoard;
    public GameObject PauseGUI;
    public GameObject ExitGUI;
    public Animator Zero_Zoe;
    public GameObject GoogleSystem;


    public Text ScoreText;
    public Text Carrot_Text;
    public Text Carrot_Text2;
    public GameObject Tutorial;
    public GameObject TutorialFont;
    public Sprite [] TutorialSprite;
    public GameObject[] Lifes;
    public GameObject Hero;
    public Animator Hero_Ani2;
    public GameObject GUI;

    public GameObject Game_Over_GUI;
    public GameObject Result_Face_Ani;
    public GameObject Result_Face_Image;
    public Sprite[] Result_Face_Sprite;

    public GameObject Result_Font;
    public Sprite[] Result_Font_Sprite;
    public Sprite[] Jp_Result_Font_Sprite;
    public Sprite[] En_Result_Font_Sprite;
    public GameObject Result_Back;
    public GameObject En_Result_Font;
    public Sprite[] Lang_Reslut_Back;
    public GameObject Gift_Open;
    public GameObject HighScore;
    public GameObject Carrot_Check_Button;
    public GameObject Result_Btn;
    public GameObject Zero;
    public GameObject FX_Karma_Failed;
    public GameObject Balsa;
    public GameObject Title_Back;
    public GameObject CounterDown;
    public Text Play_Timer;
    public ParticleSystem Carrot_Box;
  
    public AudioClip End;
    /// <summary>
    /// Counts Result_Skip calls; at 2 or more the results open at once and GameOverCoutine stops
    /// before its own reveal.
    /// </summary>
    private int skipPoint;
    public Text Result_Text;
    public Text Continue_Text;
    public Text HighScore_Text;
    public GameObject Gift_Hand;
    public GameObject Result_Effect;
    public GameObject Restart_Button;
    public AudioSource[] BGM;
    public GameObject BGM2;
    public GameObject LevelUpEffect;
    public GameObject Mobs;
    public Animator MobEffect;

    /// <summary>
    /// Carrot total, loaded from the "Carrot" key and written back by CarrotValueChange,
    /// Continue_Yes and GameOver.
    /// </summary>
    public int carrot=0;
    public GameObject Carrot_GUI;
    public GameObject Contunue_GUI;
    public GameObject Ok_Ads;
    public GameObject Not_Ads;
    public Slider Continue_Timer;
    public ParticleSystem BurnNui;
    public ParticleSystem BurnNuiBall;
    
    private int combos = 0;

    private int currentScore;
    private int life=1;
    private int highScore;

    private float burnNuiSize;
    /// <summary>
    /// Score as displayed, which climbs in steps toward currentScore rather than jumping to it.
    /// </summary>
    private int scoreTyping;
    private int continueCount=0;
    public int continueCarrotNum;
    /// <summary>
    /// Set by GameOver to arm the delayed result check in Update, and cleared when that check fires
    /// so it runs once.
    /// </summary>
    private bool endTime;
    /// <summary>
    /// Seconds since the scene started until GameOver resets it to 0; set to large negative values
    /// so the 6.5 s result check cannot fire again.
    /// </summary>
    private float Play_Time;
    public bool isGameOver;
    /// <summary>
    /// 1 is the best rank and 4 the worst; it is a 1-based index into Result_Face_Sprite.
    /// </summary>
    private int resultPoint;
    private int boxCarrot;
    /// <summary>
    /// 0 before the tutorial, 1 during play, 3 once GameOverCoutine runs; the score text is only
    /// written while it is 1.
    /// </summary>
    private int start = 0;
    public int playCount;
    public int lifeBonus;
    public int scoreBonus;
    private int localNo;
    
    private bool isExitPopup;
    private bool isPausePopup;
    public bool isPopup;

    // Use this for initialization
    void Awake () {

        // GetInt returns 0 for a missing key, so a first run and a saved 0 are handled alike: the
        // carrot key is written and the first-play achievement is sent.
        playCount = PlayerPrefs.GetInt("PlayCount");
        if(playCount==0)
        {
            CarrotValueChange(0,0);
            GoogleSystem.GetComponent<GoogleSystem>().Achievement_FirstPlay();
        }
        playCount += 1;
        isGameOver = false;
        isExitPopup = false;
        isPausePopup = false;
        PlayerPrefs.SetInt("PlayCount", playCount);
        carrot=PlayerPrefs.GetInt("Carrot");
       highScore = PlayerPrefs.GetInt("highScore");
        scoreBonus = PlayerPrefs.GetInt("scoreBonus");
        // The continue cost restarts at 100 in every new scene, because continueCount starts at 0.
        continueCarrotNum = 100;
        localNo = PlayerPrefs.GetInt("localNo");
        isPopup = false;
        GoogleSystem.GetComponent<GoogleSystem>().Playing(1);
    
    }

    void Start () {
        scoreTyping = 0;
        burnNuiSize = 1.0f;
        // An unset scoreBonus reads as 0 and becomes 1, so the score animation step is at least
        // 81*(1+1)=162 per frame.
        if (scoreBonus==0)
        {
            scoreBonus = 1;
        }
        GameObject.Find("Voice").GetComponent<Voice_Play>().VoicePlay(0);
     }

  
    // Update is called once per frame
    void Update () {

        Play_Time+=Time.deltaTime;
        // Combo and score are polled from NoteGet every frame, so later end-of-game logic uses the
        // values from the last Update.
        combos=GUI.GetComponent<NoteGet>().comboCount;
        currentScore=GUI.GetComponent<NoteGet>().scored;

        Carrot_Text.text = String.Format("{0:#,###0}", carrot);
        // This runs on the first frame at or past 1.5 s; setting start to 1 keeps the tutorial
        // from starting again.
        if (Play_Time >= 1.5f & start == 0)
        {
            GameObject.Find("Open_Font").SetActive(false);
            StartCoroutine(TutorialStart());
            start = 1;
        }
        // burnNuiSize is assigned further down, so these sizes use the previous frame's combo. For
        // example, 100 combos give 6, so BurnNui is 0.4+6.6=7.0 and the ball is 7.0; the cap of 15
        // is reached at 250 combos.
        BurnNui.startSize = 0.4f + burnNuiSize*1.1f;
        BurnNuiBall.startSize = 1.0f + burnNuiSize;
        
        // The shown score steps up and is then clamped to the real score. With scoreBonus 1 and
        // currentScore 500 it goes 162, 324, 486, then 648, which is clamped to 500.
        if (currentScore > scoreTyping)
        {
            scoreTyping += (81*(1+scoreBonus));
        }
        if (currentScore <= scoreTyping)
        {
            scoreTyping = currentScore;
        }

        if (start == 1 & Play_Time >= 3.0f)
        {
            ScoreText.text = String.Format("",0);
        }
        // Because start is 3 after GameOverCoutine, the score text is no longer refreshed once the
        // game is over.
        if (currentScore >=0 & start==1)
        {
            ScoreText.text = String.Format("{0:#,###0}", scoreTyping);
        }
        float lensizeset=combos*0.06f;
        if(lensizeset>15)
        {
            lensizeset = 15.0f;
        }

        float burnNuiSpeed=combos*0.007f;
        if (burnNuiSpeed > 2)
        {
            burnNuiSpeed = 2.0f;
        }


        burnNuiSize = lensizeset;
        // This fires only after GameOver, 6.5 s later, and only for a positive score. A zero-score
        // round never opens results here.
        if(endTime&Play_Time>=6.5f & currentScore > 0)
        {
            endTime = false;
            Play_Time = -100;
            Game_Over_GUI.SetActive(true);
            Result();
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            //esc눌렀을때
            if (Input.GetKeyDown(KeyCode.Escape) & isGameOver == false)
            {
                if (isPausePopup == false)
                {
                    StartCoroutine(PausePopUp());
                }
                else if (isPausePopup == true)
                {
                    StartCoroutine(PausePopDown());
                }
            }
            else if (Input.GetKeyDown(KeyCode.Escape) & isGameOver == true)
            {
                if (isExitPopup == false & isPopup == false)
                {
                    StartCoroutine(ExitPopUp());
                }
                else if (isExitPopup == true & isPopup == false)
                {
                    StartCoroutine(ExitPopDown());
                }


            }

        }

    }

    /// <summary>
    /// Pauses the music and waits 0.1 s at normal speed before showing ExitGUI and slowing time to
    /// 0.001, so the wait is not stretched.
    /// </summary>
    IEnumerator ExitPopUp()
    {
        BGM[0].Pause();
        isExitPopup = true;
        isPopup = false;
        yield return new WaitForSeconds(0.1f);
        ExitGUI.SetActive(true);
        Time.timeScale = 0.001f;
        yield return null;
    }
    IEnumerator PausePopUp()
    {
        BGM[0].Pause();
        isPopup = false;
        isPausePopup = true;
        yield return new WaitForSeconds(0.1f);
        PauseGUI.SetActive(true);
        Time.timeScale = 0.001f;
        yield return null;
    }
    /// <summary>
    /// Restores time scale before the 0.01 s wait so the wait runs at normal speed. The music
    /// resumes only if the game is not over.
    /// </summary>
    IEnumerator ExitPopDown()
    {
        Time.timeScale = 1;
        isExitPopup = false;
        if(isGameOver==false)
        {
            BGM[0].Play();
        }
        yield return new WaitForSeconds(0.01f);
        ExitGUI.SetActive(false);
        yield return null;
    }
    IEnumerator PausePopDown()
    {
        isPausePopup = false;
        isPopup = false;
        Time.timeScale = 1;
        if (isGameOver == false)
        {
            BGM[0].Play();
        }
        yield return new WaitForSeconds(0.01f);
        PauseGUI.SetActive(false);
        yield return null;
    }

    /// <summary>
    /// One second after it starts, shows the carrot UI, starts the music, chooses the tutorial
    /// sprite by saved language (0 Korean, 1 Japanese, 2 any other) and turns on the life icons.
    /// </summary>
    IEnumerator TutorialStart()
    {
        yield return new WaitForSeconds(1f);
        Carrot_GUI.SetActive(true);
        BGM[0].Play();
        if (localNo == (int)SystemLanguage.Korean)
        {
            TutorialFont.GetComponent<Image>().sprite = TutorialSprite[0];
        }
        else if (localNo == (int)SystemLanguage.Japanese)
        {
            TutorialFont.GetComponent<Image>().sprite = TutorialSprite[1];

        }
        else
        {
            TutorialFont.GetComponent<Image>().sprite = TutorialSprite[2];
        }
        Tutorial.SetActive(true);
       // One icon fewer than life is shown: life 3 turns on Lifes[0] and Lifes[1]. LifeCount later
       // indexes these icons with this same life value.
       life =GUI.GetComponent<NoteGet>().lifes;
        GoogleSystem.GetComponent<GoogleSystem>().Achievements_LifeBonus(life);
        int Y = 0;
        while (Y < life-1)
        {
            Lifes[Y].SetActive(true);
            Y++;
        }
        yield return new WaitForSeconds(1.5f);
       
        yield return null;
    }

    /// <summary>
    /// This only runs for a positive score. Balsa shows for 1.5 s, then, unless Result_Skip has
    /// already shown the results, the camera moves up and Restart and the result effect appear.
    /// </summary>
    IEnumerator GameOverCoutine()
    {
        isGameOver = true;
        yield return new WaitForSeconds(0.5f);
        Balsa.SetActive(true);
        start = 3;
        ScoreText.text = String.Format("", 0);
        Balsa.SetActive(true);
        Hero_Ani2.CrossFade("Dance_1",1.0f);
        GameObject.Find("Voice").GetComponent<Voice_Play>().VoicePlay(6);
        yield return new WaitForSeconds(1.5f);
        Balsa.SetActive(false);
        if (skipPoint >= 2)
        {
            yield break;
        }
        Restart_Button.SetActive(true);
        // The camera moves up to y 15 here; Result_Skip and CarrotGet later put it back at y -0.4.
        GameObject.Find("Main Camera").transform.position = new Vector3(0, 15, -2);
        Result_Effect.SetActive(true);



        yield return null;
    }
    /// <summary>
    /// Waits one second after Result, then stores a new high score and reports the current score.
    /// </summary>
    IEnumerator RankingCorutin()
    {
        yield return new WaitForSeconds(1f);
        High_Score(currentScore);
        GoogleSystem.GetComponent<GoogleSystem>().Achievements_HighScore(currentScore);



        yield return null;
    }

    /// <summary>
    /// A zero score plays the zero-result animation for the saved language and opens no results. A
    /// positive score runs GameOverCoutine and opens the results through Update. Both paths turn
    /// off NoteGet input, save carrots and arm endTime.
    /// </summary>
    public void GameOver()
    {

        ScoreText.text = String.Format("", 0);
        GoogleSystem.GetComponent<GoogleSystem>().Playing(0);
        BGM[0].Stop();
        if (currentScore==0)
        {
           BGM[0].Stop();
            Carrot_GUI.SetActive(false);
            BurnNui.Stop();
            BurnNui.Clear();
            FX_Karma_Failed.SetActive(true);
            Zero.SetActive(true);
            GoogleSystem.GetComponent<GoogleSystem>().Achievements_HighScore(0);
            if (localNo == (int)SystemLanguage.Korean)
            {
                Zero_Zoe.CrossFade("Zero_Zoe", 1.0f);
            }
            else if (localNo == (int)SystemLanguage.Japanese)
            {
                Zero_Zoe.CrossFade("Jp_Zero_Zoe", 1.0f);
            }
            else
            {
                Zero_Zoe.CrossFade("En_Zero_Zoe", 1.0f);
            }

        }


        
        // Resetting here makes the 6.5 s result delay in Update count from game over.
        Play_Time=0;
        endTime = true;
        // GameObject.Find only returns active objects, so FX_Karma_01 and GUI must be active at
        // this point, or these calls throw.
        GameObject.Find("FX_Karma_01").SetActive(false);
        GameObject.Find("GUI").GetComponent<NoteGet>().enabled = false;
        GameObject.Find("GUI").GetComponent<AudioSource>().enabled = false;
        PlayerPrefs.SetInt("Carrot",carrot);
        Contunue_GUI.SetActive(false);
        if (currentScore > 0)
        {
            StartCoroutine(GameOverCoutine());
        }

    }

    /// <summary>
    /// The first call only counts. Every call from the second on opens the results at once. At
    /// -1e13, adding deltaTime no longer changes the float, so Update's 6.5 s check can never fire
    /// after this.
    /// </summary>
    public void Result_Skip()
    {
        skipPoint += 1;

        if(skipPoint>=2)
        {
            isGameOver = true;

            GameObject.Find("Main Camera").transform.position = new Vector3(0, -0.4f, -2);
            Result_Effect.SetActive(false);
            Game_Over_GUI.SetActive(true);
            GetComponent<AudioSource>().Stop();
            Play_Time = -1e+13f;
            Result();           
        }
    }

    /// <summary>
    /// Random.Range with ints excludes the maximum, so resultFont is 0 to 48, and each result font
    /// array needs at least 49 sprites.
    /// </summary>
    void Result()
    {
        isGameOver = true;
        Restart_Button.SetActive(false);
        Result_Effect.SetActive(false);
        ScoreText.text = String.Format("", 0);
        int resultFont=UnityEngine.Random.Range(0,49);
        Result_Font.SetActive(true);
        if (localNo == (int)SystemLanguage.Korean)
        {
            Result_Font.GetComponent<Image>().sprite = Result_Font_Sprite[resultFont];
        }
        else if (localNo == (int)SystemLanguage.Japanese)
        {
            Result_Back.GetComponent<Image>().sprite = Lang_Reslut_Back[0];
            Result_Font.GetComponent<Image>().sprite = Jp_Result_Font_Sprite[resultFont];
        }
        else
        {
            Result_Back.GetComponent<Image>().sprite = Lang_Reslut_Back[1];
            Result_Font.GetComponent<Image>().sprite = En_Result_Font_Sprite[resultFont];
            Result_Text.transform.localPosition = new Vector3(6f, -128f, 0f);
            Result_Font.transform.localPosition = new Vector3(-96f,-47f,0f);
        }
        Result_Text.text = String.Format("{0:#,###0}", currentScore);
        // Judge must run before resultPoint is used for the voice and the face sprite below.
        Judge();
        StartCoroutine(RankingCorutin());
        Result_Face_Image.GetComponent<Voice_Play>().VoicePlay(resultPoint);
        // Subtracting 1 maps resultPoint 1–4 to sprites 0–3; the voice call uses resultPoint
        // unchanged.
        Result_Face_Image.GetComponent<Image>().sprite=Result_Face_Sprite[resultPoint - 1];
        Result_Face_Ani.SetActive(true);
        Carrot_GUI.SetActive(true);
        Gift_Hand.SetActive(true);
        GoogleSystem.GetComponent<GoogleSystem>().Playing(0);
    }
    /// <summary>
    /// Each combo count falls into exactly one band: 250 and up gives 1, 141–249 gives 2, 76–140
    /// gives 3, and 75 or less gives 4. For example, 141 gives 2 and 75 gives 4.
    /// </summary>
    void Judge()
    {
        if (combos >= 250)
        {
            resultPoint = 1;
        }
        else if (combos >= 141 & combos < 250)
        {
            resultPoint = 2;
        }
        else if (combos > 75 & combos < 141)
        {
            resultPoint = 3;
        }
        else if (combos <= 75)
        {
            resultPoint = 4;
        }


    }
    /// <summary>
    /// A score equal to the stored high score is neither saved nor sent to the leaderboard.
    /// </summary>
    void High_Score(int x)
    {
        if (highScore< x)
        {
            PlayerPrefs.SetInt("highScore", x);

            highScore = x;
            GoogleSystem.GetComponent<GoogleSystem>().Achievements_HighScore(x);
            GoogleSystem.GetComponent<GoogleSystem>().LeaderBoard(x);

        }
        
    }

    

    /// <summary>
    /// The cost doubles with each continue already used: 100, 200, 400, so a fourth continue (count
    /// 3) costs 800.
    /// </summary>
    public void Continue()
    {
        Contunue_GUI.SetActive(true);
        Carrot_GUI.SetActive(true);
        if (continueCount == 0)
        {
             continueCarrotNum = 100;
        }
        if (continueCount > 0)
        {
            continueCarrotNum = 100 * (int)Mathf.Pow(2, continueCount);
        }
        Debug.Log("continueCarrotNum=" + continueCarrotNum);
        Continue_Text.text=String.Format("X"+ continueCarrotNum);
    }
    
    
    /// <summary>
    /// With too few carrots nothing happens. Otherwise the cost is paid and saved, time and volume
    /// are restored, and NoteGet is signalled through continueYes.
    /// </summary>
    public void Continue_Yes()
    {
        if (continueCarrotNum > carrot)
        {
           
        }
        else if (continueCarrotNum <= carrot)
        {
            carrot = carrot - continueCarrotNum;
            PlayerPrefs.SetInt("Carrot", carrot);

            continueCount += 1;
            Time.timeScale = 1f;
            AudioListener.volume = 1.0f;
            // The gauge is reset before the panel hides, so the next time it is shown it starts
            // full at four seconds.
            Contunue_GUI.GetComponent<Continues>().continueGaugeTimer = 4.0f;
            Contunue_GUI.SetActive(false);

            GameObject.Find("GUI").GetComponent<NoteGet>().continueYes = 1;
        }

    }
    public void Scene_Move()
    {
        Application.LoadLevel("Title");
    }
    /// <summary>
    /// Random.Range excludes its maximum, so the rewards are 3000–4000, 1000–2000, 200–500 and
    /// 10–50 carrots. If resultPoint is still 0, boxCarrot keeps its old value.
    /// </summary>
    public void CarrotGet()
    {
        BGM[1].Play();
        GameObject.Find("Main Camera").transform.position = new Vector3(0, -0.4f, -2);
        HighScore.SetActive(true);
        HighScore_Text.text = String.Format("{0:#,###0}", highScore);
        Gift_Open.SetActive(true);
        Gift_Hand.SetActive(false);
        // Moves the game-over panel far off screen; CarrotCheckButton and OKADS_Sel bring it back
        // to local y -546.
        Game_Over_GUI.transform.position = new Vector3(0, 10000, 0);
        Btn_Achieve.SetActive(true);
        Btn_LeaderBoard.SetActive(true);
        Hero.SetActive(true);
        Hero_Ani2.CrossFade("Hero", 1.0f);
        Carrot_Check_Button.SetActive(true);

        if (resultPoint == 1)
        {
            
            Carrot_Box.maxParticles = 60;
             boxCarrot = UnityEngine.Random.Range(3000, 4001);
        }
        else if (resultPoint == 2)
        {
 
            Carrot_Box.maxParticles = 40;
            boxCarrot = UnityEngine.Random.Range(1000, 2001);
        }
        else if (resultPoint == 3)
        {
  
            Carrot_Box.maxParticles = 10;
            boxCarrot = UnityEngine.Random.Range(200, 501);
        }
        else if (resultPoint == 4)
        {

            Carrot_Box.maxParticles = 0;
            boxCarrot = UnityEngine.Random.Range(10, 51);
        }
        CarrotValueChange(boxCarrot,0);
        Carrot_Text2.text = String.Format("+" + boxCarrot);


    }
    public void CarrotCheckButton()
    {
        Gift_Open.SetActive(false);

        Hero_Ani2.CrossFade("Hero", 1.0f);
        Result_Btn.SetActive(true);
        Carrot_Check_Button.SetActive(false);
        Game_Over_GUI.transform.localPosition = new Vector3(0,-546f,0);
        // This is true on every third play count, such as the 3rd and 6th runs.
        if(playCount % 3 == 0)
        {
            playCount = 0;
            PlayerPrefs.SetInt("playCount", playCount);
        }
    }

    public void OKADS(int a)
    {
        Ok_Ads.SetActive(true);
        // Any value of 1 or more also shows the Not_Ads option.
        if (a>=1)
        {
            Not_Ads.SetActive(true);
        }

    }
    public void OKADS_Sel()
    {
        

        // Accepting the offer grants a flat 1000 carrots, which are saved at once.
        CarrotValueChange(1000,0);
        Ok_Ads.SetActive(false);
        Game_Over_GUI.transform.localPosition = new Vector3(0, -546f, 0);
    }

    /// <summary>
    /// x counts back from the last shown icon. With life 3, a=1 hides Lifes[1] and a=2 hides
    /// Lifes[0], while a of 3 or more hides nothing.
    /// </summary>
    public void LifeCount(int a)
    {
        BGM[0].Pause();
        int x=life - a - 1;
        if (x >=0)
        {
            Lifes[x].SetActive(false);
        }
         
    }

    public void LevelUpEvent()
    {
        LevelUpEffect.SetActive(true);
        
    }
    public void MobEvent(int x)
    {
                    
    }
    /// <summary>
    /// Both amounts are added and saved at once, so a negative amount lowers the total.
    /// </summary>
    public void CarrotValueChange(int a,int b)
    {
        carrot = carrot + a + b;
        PlayerPrefs.SetInt("Carrot", carrot);


    }

    /// <summary>
    /// The button route to ExitPopDown, matching the second press of Escape.
    /// </summary>
    public void No_Exit()
    {
        isExitPopup = false;
        StartCoroutine(ExitPopDown());
    }
    public void PauseDown()
    {
        isPausePopup = false;
        StartCoroutine(PausePopDown());
    }
}
