/*
 * xUnit tests that drive the game's scenes through the Play and Engine helpers. A test starts a
 * scene, sometimes with a language setting and PlayerPrefs entries such as ("Carrot", 1000). It
 * then runs scripted steps such as "wait", "click", "key escape" and "tap", and checks the loaded
 * level, saved prefs, which objects are shown, and their texts. The Play Games platform is reached
 * through Games, whose Scores and Achievements maps are read to see what was reported. The waits
 * sit just either side of the script timings under test, for example 4.9 s and then 0.2 s around a
 * 5-second switch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Tests sign out or clear its Scores and Achievements before acting, so earlier activity does
    /// not show up in their checks.
    /// </summary>
    static PlayGamesPlatform Games
    {
        get { return PlayGamesPlatform.Instance; }
    }

    [Fact]
    public void Logo_stores_the_language_and_loads_Title_after_5_seconds()
    {
        Play.Start("Logo", "ko_KR.UTF-8");
        // 23 is SystemLanguage.Korean, the value a language setting starting with "ko" maps to.
        Assert.Equal(23, PlayerPrefs.GetInt("localNo"));
        Assert.Equal("Caution_Sprite[1]", Play.Sprite("Caution_Image"));
        // Still Logo at 4.9 s and Title by 5.1 s, which brackets the 5-second switch.
        Play.Run("wait 4.9");
        Assert.Equal("Logo", Engine.LoadedLevelName);
        Play.Run("wait 0.2");
        Assert.Equal("Title", Engine.LoadedLevelName);
    }

    [Fact]
    public void Logo_back_key_opens_the_exit_popup_and_Exit_No_closes_it()
    {
        Play.Start("Logo");
        Play.Run("wait 1", "key escape");
        Assert.True(Play.Object("ExitGUI").activeSelf);
        Play.Run("click ExitGUI Exit_No");
        Assert.False(Play.Object("ExitGUI").activeSelf);
        // Closing the popup must leave time at normal speed; the pause screen elsewhere sets
        // timeScale to 0.001.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Title_signs_in_and_plays_the_opening_only_the_first_time()
    {
        // Signed out first so the sign-in on Title is visible: right after Start, the log-out
        // button shows instead of log-in.
        Games.SignOut();
        Play.Start("Title");
        Assert.True(Play.Object("m_LogOutButton").activeSelf);
        Assert.False(Play.Object("m_LogInButton").activeSelf);
        Play.Run("wait 0.1", "click MainMenu LimitPlay", "wait 0.1");
        Assert.Equal("Opening", Engine.LoadedLevelName);

        // With PlayCount at 1, the other menu entry skips Opening and goes straight to Loading.
        PlayerPrefs.SetInt("PlayCount", 1);
        Engine.Load("Title");
        Play.Run("wait 0.1", "click MainMenu NoLimitPlay", "wait 0.1");
        Assert.Equal("Loading", Engine.LoadedLevelName);

        Engine.Load("Title");
        // Reloading Title signs in again, so the log-in button stays hidden until LogOut is
        // clicked.
        Assert.False(Play.Object("m_LogInButton").activeSelf);
        Play.Run("click Title LogOut");
        Assert.False(Games.IsAuthenticated());
        Assert.True(Play.Object("m_LogInButton").activeSelf);
        Assert.False(Play.Object("m_LogOutButton").activeSelf);
    }

    [Fact]
    public void Opening_pages_through_to_Loading()
    {
        Play.Start("Opening");
        // Two Next clicks still leave Opening; the third loads Loading.
        Play.Run("click Openning Next_Button", "click Openning Next_Button", "wait 0.1");
        Assert.Equal("Opening", Engine.LoadedLevelName);
        Play.Run("click Openning Next_Button", "wait 0.1");
        Assert.Equal("Loading", Engine.LoadedLevelName);
    }

    [Fact]
    public void Loading_shows_a_tutorial_and_loads_Play_2_seconds_later()
    {
        Play.Start("Loading");
        Play.Run("wait 0.1");
        // One of the five Tutorials objects must be active; which one is not checked.
        Assert.Contains(Enumerable.Range(0, 5), i => Play.Object("Tutorials[" + i + "]").activeSelf);
        // Loading is still shown at 1.9 s and Play is loaded by 2.1 s, which brackets the 2-second
        // delay.
        Play.Run("wait 1.8");
        Assert.Equal("Loading", Engine.LoadedLevelName);
        Play.Run("wait 0.2");
        Assert.Equal("Play", Engine.LoadedLevelName);
    }

    [Fact]
    public void Round_scores_right_taps_and_takes_a_life_for_each_wrong_one()
    {
        // With lifeBonus 2 the round starts with two lives: one wrong tap leaves 1 and the second
        // leaves 0.
        Play.Start("Play", ("lifeBonus", 2));
        NoteGet notes = Play.Script<NoteGet>();
        Play.Run("wait 2.2");
        int length = Play.Pattern().Length;
        Play.TapPattern();
        Play.Run("wait 0.1");
        // Each right tap in the pattern adds one carrot and one combo, so both equal the pattern
        // length.
        Assert.Equal(length, Play.Script<GameManager>().carrot);
        Assert.Equal(length, notes.comboCount);
        Assert.True(notes.scored > 0);
        // The score text uses the "#,###0" format, so 12345 shows as "12,345".
        Assert.Equal(notes.scored.ToString("#,###0"), Play.Text("ScoreText"));

        Play.Run("wait 1.5");
        Play.WrongTap();
        Assert.Equal(1, notes.lifes);
        Play.Run("wait 5");
        Play.WrongTap();
        Assert.Equal(0, notes.lifes);
        // 1.7 s after the last life is lost the round is over and NoteGet disables itself.
        Play.Run("wait 1.7");
        Assert.True(notes.isGameOver);
        Assert.False(notes.enabled);
    }

    [Fact]
    public void Results_save_the_high_score_and_gift_carrots_by_grade()
    {
        Play.Start("Play");
        Play.Run("wait 2.2");
        Play.TapPattern();
        Play.Run("wait 1.6");
        // Without a lifeBonus, a single wrong tap ends the round.
        Play.WrongTap();
        Play.Run("wait 9.3");
        int score = Play.Script<NoteGet>().scored;
        Assert.Equal(score, PlayerPrefs.GetInt("highScore"));
        // Index 3 is grade 4, the lowest; by the combo edges in Judge_grades_by_combo_edges, a
        // combo of 75 or less gets it.
        Assert.Equal("Result_Face_Sprite[3]", Play.Sprite("Result_Face_Image"));
        Assert.Equal(score.ToString("#,###0"), Play.Text("Result_Text"));

        int before = PlayerPrefs.GetInt("Carrot");
        Play.Run("click GameManager CarrotGet");
        // CarrotGet adds between 10 and 50 carrots at this grade.
        Assert.InRange(PlayerPrefs.GetInt("Carrot") - before, 10, 50);
    }

    [Fact]
    public void Result_Skip_right_after_game_over_keeps_the_results_in_view()
    {
        Play.Start("Play");
        Play.Run("wait 2.2");
        Play.TapPattern();
        Play.Run("wait 1.6");
        Play.WrongTap();
        // Clicking Result_Skip twice right at game over must not skip past the results: the
        // game-over screen stays, the Restart button stays hidden and the camera rests at y =
        // -0.4.
        Play.Run("wait 1.7", "click GameManager Result_Skip", "click GameManager Result_Skip", "wait 2");
        Assert.True(Play.Object("Game_Over_GUI").activeSelf);
        Assert.False(Play.Object("Restart_Button").activeSelf);
        Assert.Equal(-0.4f, Play.Object("Main Camera").transform.position.y);
    }

    [Fact]
    public void Continue_Yes_pays_the_price_and_the_next_price_doubles()
    {
        // PlayCount 1 skips the first-play path, and 1000 carrots cover the first price of 100.
        Play.Start("Play", ("PlayCount", 1), ("Carrot", 1000));
        Play.Run("click GameManager Continue");
        Assert.Equal("X100", Play.Text("Continue_Text"));
        Play.Run("click GameManager Continue_Yes");
        Assert.Equal(900, PlayerPrefs.GetInt("Carrot"));
        Assert.False(Play.Object("Contunue_GUI").activeSelf);
        // The price doubles after each purchase, from 100 to 200.
        Play.Run("click GameManager Continue");
        Assert.Equal("X200", Play.Text("Continue_Text"));
    }

    [Fact]
    public void Continue_Yes_is_refused_when_carrots_are_short()
    {
        // 50 carrots are below the price of 100, so nothing is charged and the popup stays open.
        Play.Start("Play", ("PlayCount", 1), ("Carrot", 50));
        Play.Run("click GameManager Continue", "click GameManager Continue_Yes");
        Assert.Equal(50, PlayerPrefs.GetInt("Carrot"));
        Assert.True(Play.Object("Contunue_GUI").activeSelf);
    }

    [Fact]
    public void Wig_shop_charges_a_wig_and_its_bonuses_reach_the_next_round()
    {
        Play.Start("Play", ("PlayCount", 1), ("Carrot", 5000));
        // Wig 5 costs 2500, half of the 5000 carrots.
        Play.Run("wait 0.1", "click HairGet Wig_Set_Open", "click HairGet Buy 5");
        Assert.Equal(2500, PlayerPrefs.GetInt("Carrot"));
        Assert.Equal(1, PlayerPrefs.GetInt("haswig[5]"));
        Assert.True(Play.Object("Btn_Select[5]").activeSelf);
        // Escape after closing the shop opens the pause screen, which slows time to 0.001 rather
        // than stopping it.
        Play.Run("click HairGet Wig_Set_Close", "key escape", "wait 0.2");
        Assert.True(Play.Object("PauseGUI").activeSelf);
        Assert.Equal(0.001f, Time.timeScale);

        // Once selected and carried into the next round, wig 5 gives lifeBonus 3, scoreBonus 2,
        // carrotBonus 2 and a collection bonus of 0.01, and the life bonus becomes the number of
        // lives.
        Play.Run("click HairGet Wig_Select 5");
        Engine.Load("Play");
        NoteGet notes = Play.Script<NoteGet>();
        Assert.Equal((3, 2, 2), (notes.lifeBonus, notes.scoreBonus, notes.carrotBonus));
        Assert.Equal(3, notes.lifes);
        Assert.Equal(0.01f, notes.collectionBonus);
    }

    [Fact]
    public void Second_Buy_in_the_same_frame_is_refused_when_the_carrots_paid_for_one()
    {
        Play.Start("Play", ("PlayCount", 1), ("Carrot", 1500));
        // Wig 3 costs all 1500 carrots, so Buy 2 in the same frame must see the new balance of 0
        // and be refused; the shortage message shows by 0.35 s.
        Play.Run("wait 0.1", "click HairGet Buy 3", "click HairGet Buy 2");
        Assert.Equal(0, PlayerPrefs.GetInt("Carrot"));
        Assert.Equal(0, PlayerPrefs.GetInt("haswig[2]"));
        Play.Run("wait 0.35");
        Assert.True(Play.Object("LackMessage").activeSelf);
    }

    [Fact]
    public void Wig_draw_charges_3000_and_gives_a_wig_with_its_stars()
    {
        Play.Start("Play", ("PlayCount", 1), ("Carrot", 5000));
        HairGet hair = Play.Script<HairGet>();
        Play.Run("wait 0.1", "click HairGet WigGetOpen");
        Assert.True(Play.Object("WigGet_Pop").activeSelf);
        Play.Run("click HairGet Wig_Get");
        Assert.Equal(2000, PlayerPrefs.GetInt("Carrot"));
        // wigGrade is private, so it is read by reflection.
        int grade = (int)typeof(HairGet).GetField("wigGrade", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hair);
        // Grade g draws a wig from bands[g-1] to bands[g]-1; for example, grade 2 gives wigs 5 to
        // 9.
        int[] bands = { 1, 5, 10, 15, 21, 28, 33, 36 };
        Assert.InRange(hair.wigNo, bands[grade - 1], bands[grade] - 1);
        Assert.Equal(1, PlayerPrefs.GetInt("haswig[" + hair.wigNo + "]"));
        Play.Run("wait 3.1");
        // The number of stars shown is 1 + wigNo / 6 by integer division, so wig 17 shows 3 of the
        // 49 StarPoint objects.
        Assert.Equal(1 + hair.wigNo / 6, Enumerable.Range(0, 49).Count(i => Play.Object("StarPoint[" + i + "]").activeSelf));
        Assert.True(Play.Object("Wig_Check_Box2").activeSelf);
    }

    [Fact]
    public void Wig_draw_is_refused_at_exactly_3000()
    {
        // The draw needs more than 3000 carrots, so exactly 3000 shows the warning instead of the
        // popup, and Wig_Get charges nothing.
        Play.Start("Play", ("PlayCount", 1), ("Carrot", 3000));
        Play.Run("wait 0.1", "click HairGet WigGetOpen");
        Assert.False(Play.Object("WigGet_Pop").activeSelf);
        Assert.True(Play.Object("Wig_Warrning_Carrrot").activeSelf);
        Play.Run("click HairGet Wig_Get");
        Assert.Equal(3000, PlayerPrefs.GetInt("Carrot"));
        Assert.False(Play.Object("WigGet_Gacha").activeSelf);
    }

    [Fact]
    public void Share_posts_a_png_of_the_screen_with_the_caption_in_the_stored_language()
    {
        Play.Start("Play", "ja_JP.UTF-8", ("localNo", 22));
        Play.Run("wait 0.1", "click ShareScreen Click");
        // The current activity keeps its last Android call: the method name, the PNG bytes and the
        // caption.
        object[] call = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
            .GetStatic<AndroidJavaObject>("currentActivity").lastCall;
        byte[] png = (byte[])call[1];
        Assert.Equal("PostSNS", call[0]);
        // A PNG opens with 0x89 "PNG", and bytes 16 to 19 hold the big-endian width from the IHDR
        // chunk, so they must equal Screen.width (720).
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
        Assert.Equal(Screen.width, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
        Assert.Equal("これが私の煩悩!", call[2]);
    }

    [Fact]
    public void Gradient_colours_the_lowest_vertex_bottom_and_the_highest_top()
    {
        Gradient gradient = new GameObject("Text").AddComponent<Gradient>();
        List<UIVertex> vertices = new[] { 10f, 40f, 0f }
            .Select(y => new UIVertex { position = new Vector3(0, y, 0) }).ToList();
        // The y values 10, 40 and 0 span 0 to 40: the top vertex gets red 255 and the bottom 0,
        // and y 10 sits a quarter of the way up, so 255 × 0.25 = 63.75 is truncated to 63 by
        // Color32.Lerp's byte cast.
        gradient.ModifyVertices(vertices);
        Assert.Equal((byte)0, vertices[2].color.r);
        Assert.Equal((byte)255, vertices[1].color.r);
        Assert.Equal((byte)63, vertices[0].color.r);
    }

    [Fact]
    public void Judge_grades_by_combo_edges()
    {
        Play.Start("Play");
        NoteGet notes = Play.Script<NoteGet>();
        // A score of 1 keeps the round off the zero-score branch, so the graded face is shown.
        notes.scored = 1;
        Play.Run("click GameManager Result_Skip");
        // A combo of 75 gives grade 4, 76 to 140 grade 3, 141 to 249 grade 2, and 250 grade 1; the
        // sprite index is the grade minus 1.
        foreach ((int combo, int grade) in new[] { (75, 4), (76, 3), (140, 3), (141, 2), (249, 2), (250, 1) })
        {
            notes.comboCount = combo;
            Play.Run("wait 0.05", "click GameManager Result_Skip");
            Assert.Equal("Result_Face_Sprite[" + (grade - 1) + "]", Play.Sprite("Result_Face_Image"));
        }
    }

    [Fact]
    public void High_score_is_saved_and_reported_only_when_beaten()
    {
        Play.Start("Play", ("highScore", 500));
        Play.Run("wait 0.1");
        // Cleared after the scene starts so that only reports made by this check are counted.
        Games.Scores.Clear();
        Play.Script<NoteGet>().scored = 500;
        Play.Run("wait 0.05", "click GameManager Result_Skip", "click GameManager Result_Skip", "wait 1.1");
        // A score equal to the stored 500 is neither saved nor reported; 501 beats it and is both.
        Assert.Empty(Games.Scores);

        Play.Script<NoteGet>().scored = 501;
        Play.Run("wait 0.05", "click GameManager Result_Skip", "wait 1.1");
        Assert.Equal(501, PlayerPrefs.GetInt("highScore"));
        Assert.Equal(501, Games.Scores["YOUR_LEADERBOARD_ID"]);
    }

    [Fact]
    public void GoogleSystem_reports_each_threshold_reached()
    {
        Play.Start("Play");
        Play.Run("wait 0.1");
        GoogleSystem google = Play.Script<GoogleSystem>();
        // By this point the scene has made Play Games the active Social platform.
        Assert.Same(Games, Social.Active);
        (System.Action call, string[] ids)[] cases =
        {
            (() => google.Achievements_HighScore(0), new[] { "SCORE_ZERO" }),
            (() => google.Achievements_HighScore(100000), new[] { "SCORE_100K" }),
            (() => google.Achievements_HighScore(350000), new[] { "SCORE_100K", "SCORE_300K" }),
            (() => google.Achievements_WigNo(29), new[] { "WIG_NO_29" }),
            (() => google.Achievements_WigNo(30), new string[0]),
            (() => google.Achievements_WigNo(33), new[] { "WIG_NO_33" }),
            (() => google.Achievements_HasWig(2), new[] { "HAS_WIG_2" }),
            (() => google.Achievements_HasWig(10), new[] { "HAS_WIG_2", "HAS_WIG_10" }),
            (() => google.Achievements_HasWig(20), new[] { "HAS_WIG_2", "HAS_WIG_10", "HAS_WIG_20" }),
            (() => google.Achievements_HasWig(30), new[] { "HAS_WIG_2", "HAS_WIG_10", "HAS_WIG_20", "HAS_WIG_30" }),
        };
        foreach ((System.Action call, string[] ids) in cases)
        {
            Games.Achievements.Clear();
            call();
            // Every score or wig-count threshold reached is reported in order; for example, 350000
            // reports both 100K and 300K. WigNo reports only for listed numbers such as 29 and 33,
            // so 30 reports nothing.
            Assert.Equal(ids.Select(id => "YOUR_ACHIEVEMENT_" + id + "_ID"), Games.Achievements.Keys);
        }
    }

    [Fact]
    public void Left_hand_reaching_the_hero_takes_a_life()
    {
        Play.Start("Play", ("lifeBonus", 2));
        NoteGet notes = Play.Script<NoteGet>();
        // The left hand reaches the hero between 14 s and 15.5 s, costing one life and hiding the
        // hand.
        Play.Run("wait 14");
        Assert.Equal(2, notes.lifes);
        Play.Run("wait 1.5");
        Assert.Equal(1, notes.lifes);
        Assert.False(Play.Object("Left_Hand").activeSelf);
    }

    [Fact]
    public void Zero_score_takes_the_Zero_branch_and_a_tap_after_it_loads_Loading()
    {
        Play.Start("Play");
        Play.Run("wait 2.2");
        // With no pattern taps, the wrong tap ends the round at score 0, which shows the Zero
        // screen.
        Play.WrongTap();
        Play.Run("wait 1.7");
        Assert.True(Play.Object("Zero").activeSelf);
        Assert.Equal("En_Zero_Zoe", Play.Object("Zero_Zoe").GetComponent<Animator>().state);
        // The first tap after the Zero screen leaves Play loaded; the tap 0.5 s later loads
        // Loading.
        Play.Run("wait 7", "tap", "wait 0.1");
        Assert.Equal("Play", Engine.LoadedLevelName);
        Play.Run("wait 0.5", "tap");
        Assert.Equal("Loading", Engine.LoadedLevelName);
    }
}
