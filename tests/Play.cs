/*
 * Starts a scene with a new PlayerPrefs file, a chosen LANG and seed 7, then sends command lines
 * and reads back objects, texts, sprites and the shown pattern. Start must run before Run or any
 * query, because queries read the loaded scene's Engine.Objects. Tests run one at a time since all
 * of this is shared static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the player does: its scene list, its commands, a fresh PlayerPrefs file and
/// a fixed random seed for each test.
/// </summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    public static void Start(string scene, params (string key, int value)[] prefs)
    {
        Start(scene, "en_US.UTF-8", prefs);
    }

    public static void Start(string scene, string lang, params (string key, int value)[] prefs)
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        // A new file name makes PlayerPrefs reload empty, so only the prefs set just below are
        // saved.
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        foreach ((string key, int value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        // A fixed seed makes each test see the same patterns.
        UnityEngine.Random.InitState(7);
        Time.timeScale = 1;
        Engine.Load(scene);
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
    }

    public static T Script<T>()
    {
        // First throws when no object matches.
        return Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    public static GameObject Object(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    public static string Text(string name)
    {
        return Object(name).GetComponent<Text>().text;
    }

    public static string Sprite(string name)
    {
        return Object(name).GetComponent<Image>().sprite?.name;
    }

    /// <summary>
    /// The shown pattern as its buttons: slot a is '0' (ClickB), slot b is '1' (ClickA).
    /// </summary>
    public static string[] Pattern()
    {
        // Hidden slots are skipped, so slot 0 showing a and slot 3 showing b give ClickB, ClickA.
        return Enumerable.Range(0, 49)
            .Where(i => Object("mose[" + i + "].a").activeSelf || Object("mose[" + i + "].b").activeSelf)
            .Select(i => Object("mose[" + i + "].a").activeSelf ? "ClickB" : "ClickA").ToArray();
    }

    public static void TapPattern()
    {
        Run(Pattern().Select(click => "click GUI " + click).ToArray());
    }

    public static void WrongTap()
    {
        // Taps the other button of the first step, so the first tap is wrong.
        Run(Pattern()[0] == "ClickB" ? "click GUI ClickA" : "click GUI ClickB");
    }
}
