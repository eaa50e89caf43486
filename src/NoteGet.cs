/*
 * Runs one note-input game: random patterns of '0' and '1' notes from NoteData are shown as pairs
 * of marker objects, and the two click handlers pass characters to Note_Check, which advances
 * through the pattern or starts the failure path. Awake reads bonuses and the carrot count from
 * PlayerPrefs, and Start begins the first pattern after a 2-second delay. A completed pattern goes
 * to Success, which scores it, raises level every third pattern and schedules successCorutin to
 * show the next pattern 1.5 seconds later. A wrong press goes through Continue_Setting and
 * failCorutin, which show a new pattern or end the game through GameManager once lifes reaches 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;



public class NoteGet : MonoBehaviour
{


    //캐릭터들
    public Animator Hero;

    //노트 이펙트
    public ParticleSystem[] Note_DMG;

    //캐릭터들
    public GameObject Char_Hero;


    //주의 문구 UI
    public GameObject Caution;

    //노트 UI
    public GameObject Note_Set;

    //노트 체크 UI
    public GameObject Check;

    public GameObject Tutorial;
    public GameObject TutorialFont;
    public Sprite[] TutorailSprite;

    // Get GM Script
    public GameManager GM;

    // 노트 버튼들
    public GameObject Note_Buttons;

    //손
    public GameObject Left_Hand;
    public GameObject Right_Hand;
    public GameObject Two_Hand;

    public ParticleSystem Karma_Ki;

    //노트 클리어 이펙르
    public Animator NoteClearEffect;



    [System.Serializable]
    public struct Mose
    {
        public GameObject a;
        public GameObject b;
    }

    public Animator Moon;

    public GameObject LevelUp;

    /// <summary>
    /// noteStartTime is set when Note_Make shows a pattern, and noteEndTime when the last note is
    /// hit; their difference becomes noteClearTime.
    /// </summary>
    float noteStartTime = 0;
    float noteEndTime = 0;
    /// <summary>
    /// noteClearTime is capped at 5 seconds and feeds the time factor of the score in Success.
    /// </summary>
    public float noteClearTime;

    //노트 클리어 시간 이펙트
    public GameObject SecondBar;
    public Text NoteTimer_Text;
    public Text PlayTime_Text;
    //노트 데이터
    public int scored;

    public Note_Data note;

    private  float timer;

    private float playTime;

    private float endTime;
    
    private bool isEnd;

    private bool noteFail;

    // 모스 부호들
    public Mose[] mose;

    public GameObject[] Hit_Eff;

    public AudioClip[] Sound_Effect;

    //캐릭터로 얻을수 있는 기본 체력
    public int lifes;

    //캐릭터 여분체<력
    private int diecheck = 0;

    #region GameMaking Integers
    //게임 데이터들 중 인덱스 값을 아는 데 필요한것
    private int GameStart;
    //몇번 이어하기 했는가
    public int continueYes;

    /// <summary>
    /// Index is the position in NoteData.Note_Datas of the pattern now shown.
    /// </summary>
    private int Index;

    /// <summary>
    /// NoteIndex holds the previous pattern index so that Note_Make can reroll instead of repeating
    /// the same pattern twice in a row.
    /// </summary>
    private int NoteIndex;

    /// <summary>
    /// note_Count is the length of the current pattern, so the pattern is complete when nc reaches
    /// it.
    /// </summary>
    private int note_Count;

    /// <summary>
    /// lineNum is rerolled on each success so that it differs from its previous value in 0..2.
    /// </summary>
    private int lineNum;

    /// <summary>
    /// vn is the 1..5 pattern number picked in Success, which chooses the clear effect, the moon
    /// animation and the voice clip together.
    /// </summary>
    private int vn;

    /// <summary>
    /// nc counts the notes matched in the current pattern and is also the index of the next
    /// expected note.
    /// </summary>
    private int nc;

    public int comboCount;

    //당근 카운트 수
    public int carrot;

    public Text comboText;

    public Text RankText;

    public string[] rank;

    /// <summary>
    /// rankVaule indexes rank and is set by RankCheck from the combo count, in the range 0..3.
    /// </summary>
    private int rankVaule;

    //캐릭터 이어하기 당근 값
    private int continueCarrotNum;

    public int level;
    public Text LevelNo_Text;
    public int noteSetCount;

    public bool successNote;

    //몇 단계 스테이지
    public int mission;

    //bonus값을 저장하는곳
    public int lifeBonus;
    public int carrotBonus;
    public int scoreBonus;
    public float collectionBonus;
    public float handSpeedChange;

    public bool isGameOver;
    #endregion

    public bool isPlaying;

    private int localNo;
    void Awake()
    {
        carrot = PlayerPrefs.GetInt("Carrot");
        lifeBonus = PlayerPrefs.GetInt("lifeBonus");
        scoreBonus = PlayerPrefs.GetInt("scoreBonus");
        carrotBonus = PlayerPrefs.GetInt("carrotBonus");
        collectionBonus = PlayerPrefs.GetFloat("collectionBonus");
        handSpeedChange = PlayerPrefs.GetFloat("handSpeedChange");
   
        localNo = PlayerPrefs.GetInt("localNo");

        // PlayerPrefs.GetInt returns 0 for a missing key, so an unset score bonus becomes a
        // multiplier of 1 and does not zero every score.
        if (scoreBonus == 0)
        {
            scoreBonus = 1;
        }


        continueCarrotNum = 100;


        lifes = lifeBonus;

        // An unset or zero life bonus still gives one life.
        if (lifes == 0)
        {
            lifes = 1;
        }

        continueYes = 0;

        level = 1;

        isGameOver = false;


    }



    // Use this for initialization
    void Start()
    {

        // The note list has to be loaded before startGameCorutin reaches Note_Update, which reads
        // NoteData.Note_Datas.
        NoteData.LoadNoteList();

        noteFail = false;

        successNote = false;
        StartCoroutine(startGameCorutin());

    }
    // Update is called once per frame
 
    void Update()
    {
        playTime += Time.deltaTime;
            

        // The play time splits into whole minutes and seconds, for example 125.4 s gives "02" and
        // "05".
        string minutes = Mathf.Floor(playTime / 60).ToString("00");

        string second = Mathf.Floor(playTime % 60).ToString("00");

        PlayTime_Text.text = string.Format("Time =" + minutes + ":" +second+ "\nLifeBonus = " + lifeBonus + "\nscoreBonus=" + scoreBonus + "\ncarrotBonus=" + carrotBonus +"\nhandSpeedChange=" + handSpeedChange);

        if(isEnd)
        {
            // Once failCorutin sets isEnd, the text shows only the frozen endTime in place of the
            // running clock and bonus values.
            PlayTime_Text.text = string.Format(Mathf.Floor(endTime / 60).ToString("00") + ":" + Mathf.Floor(endTime % 60).ToString("00"));
        }
        
    }


    IEnumerator startGameCorutin()
    {
        yield return new WaitForSeconds(2);

        Reset_Hand();
        Note_Update();
        successNote = false;
        Note_Set.SetActive(true);
        Check.transform.localPosition = new Vector3(-5, 1, 0);
        Check.SetActive(true);
        Note_Buttons.SetActive(true);

        comboText.text = string.Format("Combo: " + comboCount);
        // rankVaule starts at 0 here, so rank needs at least one entry.
        RankText.text = string.Format(">>> Rank: " + rank[rankVaule]);
            
        LevelNo_Text.text = string.Format("Hand Speed  " + level);
        yield return null;
    }

    IEnumerator successCorutin()
    {

        yield return new WaitForSeconds(0.01f);

        successNote = true;
   
        Left_Hand.GetComponent<Hands>().LifeSpeed(0);

        yield return new WaitForSeconds(1.5f);

        // This downward velocity takes back the upward 28 set at the end of Success, before the
        // hands and the next pattern are reset.
        Char_Hero.GetComponent<Rigidbody>().velocity = new Vector3(0, -20f, 0);
        Reset_Hand();
        Note_Update();
        SecondBar.SetActive(false);
        successNote = false;
        yield return null;
    }

    /// <summary>
    /// This resumes after Note_Check has already run ++nc, so the note just hit is nc - 1.
    /// </summary>
    IEnumerator NoteClearCorutin()
    {
        yield return new WaitForSeconds(0.35f);

        if (note_Count == nc)
        {
            Note_DMG[nc - 1].Stop();
            Note_DMG[nc - 1].Clear();
        }

        if (note_Count > nc)
        {
            Note_DMG[nc - 1].Stop();
            Note_DMG[nc - 1].Clear();
        }

        yield return null;
    }
    IEnumerator Cheer()
    {
        yield return new WaitForSeconds(0.15f);
        // Cheer clips depend on level: 3–4 plays clip 7, 5–6 plays clip 8, and 7 and above plays
        // clip 9; below 3 there is no cheer.
        if (level >= 3 && level < 5)
        {
            SoundPlay(7);
        }

        if(level >= 5 && level < 7)
        {
            SoundPlay(8);

        }

        if(level >= 7)
        {
             SoundPlay(9);

        }
        yield return null;

    }
    IEnumerator failCorutin()
    {
		
        Check.transform.localPosition = new Vector3(-5, 1, 0);
        comboText.text = string.Format("");
        RankText.text = string.Format("");
         yield return new WaitForSeconds(0.1f);

        Two_Hand.SetActive(true);
        SoundPlay(3);
        yield return new WaitForSeconds(1.5f);
        Two_Hand.SetActive(false);
        
            // lifes has already been decremented by Continue_Setting before this coroutine starts,
            // so 0 here means the last life is spent.
            if (lifes == 0)
            {
                GM.isGameOver = true;
            }
       
        SoundPlay(2);
        if (lifes > 0)
        {
            
            // With lives left, the wait lets the fail animation and sound finish before the hands
            // and a new pattern come back.
            yield return new WaitForSeconds(3.2f);

            Reset_Hand();
            Left_Hand.GetComponent<Hands>().LifeSpeed(-0.1f);
            GM.PauseDown();
            Note_Update();
			noteFail = false;
        }

        else if(lifes == 0)
        {
            LevelNo_Text.text = string.Format("");
            isEnd = true;
            endTime = playTime;
            isGameOver = true;

            Tutorial.SetActive(false);

            GM.GameOver();
        }

        yield return null;
    }


    IEnumerator InputCorutin()
    {
        yield return new WaitForSeconds(0.13f);
       
        yield return null;
    }



    void Reset_Hand()
    {
        Left_Hand.transform.position = new Vector3(-5.5f, -2.6f, 0);
        Right_Hand.transform.position = new Vector3(5.5f, -2.6f, 0);
        Left_Hand.SetActive(true);
        Right_Hand.SetActive(true);


    }


    void Note_Update()
    {

        // In the first 5 seconds of play, patterns come from indices 0–6, later from 0–110,
        // because the upper bound of the integer Random.Range is excluded.
        if (playTime < 5)
        {
            
            Note_Make(0, 7);
        }

        if(playTime > 5)
        {
            Note_Make(0, 111);
        }


        Karma_Ki.Play();
        // nc must return to 0 so that Note_Check compares input with the first note of the new
        // pattern.
        nc = 0;


        Note_Set.SetActive(true);

        // The Check progress marker appears only at level 1.
        if (level <= 1)
        {
            Check.transform.localPosition = new Vector3(-5, 1, 0);
            Check.SetActive(true);
        }

        else {
            Check.SetActive(false);
        }

        Note_Buttons.SetActive(true);
        LevelNo_Text.text = string.Format("Hands speed level  "+level);
        comboText.text = string.Format("Combo: " + comboCount);
            
        RankText.text = string.Format(">>> Rank: " + rank[rankVaule]);
        Hero.CrossFade("Idle", 1f);
        timer = 30;


    }

    public void Note_Make(int e, int f)
    {
        int PreN = NoteIndex;

        // The loop draws again until the index differs from the previous pattern.
        do
        {
            Index = Random.Range(e, f);
        } while (PreN == Index);

        NoteIndex = Index;

        note_Count = NoteData.Note_Datas[Index].notes.Length;

        // All markers are hidden first so that slots past the end of a shorter pattern stay
        // hidden.
        for (int i = 0; i < mose.Length; ++i)
        {
            mose[i].a.SetActive(false);
            mose[i].b.SetActive(false);
        }

        // A '0' note shows marker a and any other character shows marker b, so mose must be at
        // least as long as the longest pattern.
        for (int i = 0; i < NoteData.Note_Datas[Index].notes.Length; ++i)
        {
            if (NoteData.Note_Datas[Index].notes[i] == '0')
            {
                mose[i].a.SetActive(true);
                mose[i].b.SetActive(false);

            }
            else {
                mose[i].a.SetActive(false);
                mose[i].b.SetActive(true);
            }
            noteStartTime = Time.time;
        }

    }

    public void Note_Check(char m_btn)
    {

        // Input is ignored once every note of the pattern has been matched, until Note_Update
        // resets nc.
        if (note_Count <= nc) return;

        if (NoteData.Note_Datas[Index].notes[nc] == m_btn)
        {
            mose[nc].a.SetActive(false);
            mose[nc].b.SetActive(false);
            Hit_Eff[nc].SetActive(true);
            // The marker moves one unit right for each hit; after the first hit x goes from -5 to
            // -4.
            Check.transform.localPosition = new Vector3(-5 + (nc+1), 1, 0);
            Note_DMG[nc].Play();
            StartCoroutine(NoteClearCorutin());
            ++nc;
            // Each correct note adds one carrot, with carrotBonus passed along to GameManager.
            GM.CarrotValueChange(1,carrotBonus);
            comboCount = comboCount + 1;
            RankCheck(comboCount);
            comboText.text = string.Format("Combo: " + comboCount);
            RankText.text = string.Format(">>> Rank: " + rank[rankVaule]);
        }
        else if (NoteData.Note_Datas[Index].notes[nc] != m_btn)
        {
            Continue_Setting();
            Karma_Ki.Stop();
            Karma_Ki.Clear();

        }


        // This runs right after the increment above, so the last correct press completes the
        // pattern within the same call.
        if (note_Count == nc)
        {
            Hit_Eff[nc-1].SetActive(false);
            Note_Set.SetActive(false);
            

            noteEndTime = Time.time;
            // 0.3 s is subtracted from the measured time, so for example 3.8 s elapsed gives 3.5
            // s, and anything over 5 s is capped at 5.
            noteClearTime = noteEndTime - noteStartTime - 0.3f;

            if(noteClearTime >= 5f)
            {
                noteClearTime = 5f;
            }

            Success();
            noteStartTime = 0;
            noteEndTime = 0;

        }

    }

    public void Success()
    {
        Note_Buttons.SetActive(false);
        Check.SetActive(false);
        Caution.SetActive(false);
        noteSetCount++;

        Tutorial.SetActive(false);

        // The level rises on every third cleared pattern, when noteSetCount is 3, 6, 9 and so on.
        if (noteSetCount % 3 == 0)
        {
            level++;
            LevelUp.SetActive(true);
            LevelNo_Text.text = string.Format("Hands speed level  " + level);
        }



        Left_Hand.SetActive(false);
        Right_Hand.SetActive(false);

        // The score is combo plus combo × (5 − whole seconds) × level, times scoreBonus and (1 +
        // collectionBonus); for example combo 10, 3.5 s, level 2 gives 10 + 10×2×2 = 50, and with
        // collectionBonus 0.5 that becomes 75.
        scored += (int)((comboCount + comboCount * (5 - (int)(noteClearTime)) * level) * scoreBonus *(1f + collectionBonus) );

         comboText.text = string.Format("");
        
        RankText.text = string.Format("");

        int prevNum = vn;

        // vn is drawn from 1..5 and must differ from its previous value.
        do
        {
            vn = Random.Range(1, 6);

        }

        while (prevNum == vn);




        // Uses the same language codes as the other screens: Korean gives unprefixed clip names,
        // Japanese gives "Jp_", and anything else gives "En_".
        if(localNo == (int)SystemLanguage.Korean)
         NoteClearEffect.CrossFade("Pattern" + vn, 1f);
        
        else if(localNo == (int)SystemLanguage.Japanese)
         NoteClearEffect.CrossFade("Jp_Pattern" + vn, 1f);

        else
         NoteClearEffect.CrossFade("En_Pattern" + vn, 1f);

        Moon.CrossFade("Moon" + vn, 1f);



        // The time is rounded to hundredths, for example 3.456 becomes 3.46.
        float round = Mathf.Round(noteClearTime / 0.01f) * 0.01f;

        SecondBar.SetActive(true);
        NoteTimer_Text.text = string.Format("{0:#.##0}" ,round + " second(s)");

        // The Voice object is looked up by name on each success.
        GameObject.Find("Voice").GetComponent<Voice_Play>().VoicePlay(vn);

        StartCoroutine(Cheer());
        int prelineNum = lineNum;

        do
        {
            lineNum = Random.Range(0, 3);
        }

        while (prelineNum == lineNum);

        // dan ranges over 1..19 and picks one of the "Dance_" animation states.
        int dan = Random.Range(1, 20);

        Hero.CrossFade("Dance_" + dan, 1f);

       
        successNote = true;

        // successCorutin waits 1.5 s before it loads the next pattern, while the upward velocity
        // set next launches the hero.
        StartCoroutine(successCorutin());

        Char_Hero.GetComponent<Rigidbody>().velocity = new Vector3(0, 28f, 0);
    }

    void RankCheck(int combos)
    {
        // Combo counts of 200 and above give rank 3, 141–199 give rank 2, 77–139 give rank 1 and
        // up to 75 give rank 0; other values leave rankVaule unchanged.
        if (combos >= 200)
        {
            rankVaule = 3;

        }
        else if (combos >= 141 && combos < 200)
        {
            rankVaule = 2;
        }
        else if (combos > 76 && combos < 140)
        {
            rankVaule = 1;
        }
        else if (combos <= 75)
        {
            rankVaule = 0;
        }
    }

    public void Continue_Setting()
    {

        Note_Set.SetActive(false);
        Left_Hand.SetActive(false);
        Right_Hand.SetActive(false);
        Note_Buttons.SetActive(false);
        Caution.SetActive(false);
        Karma_Ki.Stop();
        Karma_Ki.Clear();

        Hero.CrossFade("Fail", 1f);
  

        // The life is taken here, before failCorutin runs, which decides from lifes whether to
        // continue or end the game.
        lifes = lifes - 1;
        diecheck++;
        // diecheck counts failures for the whole run and is passed to GameManager.
        GM.LifeCount(diecheck);
        

        StartCoroutine(failCorutin());
 
    }




    public void ClickA()
    {
        // Button A sends '1' and plays clip 1, and button B sends '0' and plays clip 0.
        Note_Check('1');
        SoundPlay(1);

        StartCoroutine(InputCorutin());
    }

    public void ClickB()
    {
        Note_Check('0');
        SoundPlay(0);

        StartCoroutine(InputCorutin());
    }

    void SoundPlay(int num)
    {
        // All effects share one AudioSource, so a new clip cuts off the one that is playing.
        GetComponent<AudioSource>().clip = Sound_Effect[num];
        GetComponent<AudioSource>().Play();
    }
}
