// The host that stands in for the Unity player: it loads a scene and runs typed commands, one a
// line, from standard input (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Starts at scene 0, or at the scene named (or numbered) by the first argument.
    /// </summary>
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(args.Length == 0 ? 0 : int.TryParse(args[0], out int index) ? index : args[0]);
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Run(line))
        {
        }
    }
}

public static class Commands
{
    /// <summary>
    /// Runs one command; false once the game has quit or the command was quit.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                if (words.Length < 2 || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
                {
                    Console.WriteLine("usage: wait SECONDS");
                    break;
                }
                Frames((int)Math.Round(seconds / Engine.FrameSeconds));
                break;
            case "click":
                // The last word is the number when it is one, the word before it the method, and
                // the words between click and the method the object's name.
                int number = 0;
                bool numbered = words.Length > 3 && int.TryParse(words[^1], out number);
                int method = words.Length - (numbered ? 2 : 1);
                if (method < 2)
                {
                    Console.WriteLine("usage: click OBJECT METHOD [NUMBER]");
                    break;
                }
                string name = string.Join(" ", words[1..method]);
                GameObject target = GameObject.Find(name);
                if (target == null)
                {
                    Console.WriteLine("no active object " + name);
                    break;
                }
                target.SendMessage(words[method], numbered ? number : null);
                break;
            case "key":
                if (words.Length < 2 || !Enum.TryParse(words[1], true, out KeyCode key))
                {
                    Console.WriteLine("usage: key escape");
                    break;
                }
                Input.Press(key);
                Frames(1);
                break;
            case "tap":
                Input.Tap();
                Frames(2);
                break;
            case "show":
                Show();
                break;
            case "prefs":
                Console.Write(File.Exists(PlayerPrefs.path) ? File.ReadAllText(PlayerPrefs.path) : "");
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        return !Engine.Quitting;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.Quitting; i++)
        {
            Engine.Frame();
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.LoadedLevelName);
        foreach (GameObject o in Engine.Objects.Where(o => o.activeSelf))
        {
            Console.WriteLine(string.Join("  ", new object[]
            {
                o.name + " " + o.transform.position,
                Part<Text>(o, t => "text \"" + t.text.Replace("\n", "\\n") + "\"", t => t.text != null),
                Part<Image>(o, i => "image " + i.sprite?.name, i => i.sprite != null),
                Part<SpriteRenderer>(o, r => "sprite " + r.sprite?.name, r => r.sprite != null),
                Part<Animator>(o, a => "animator " + a.state, a => a.state != null),
                Part<AudioSource>(o, a => "playing " + a.clip?.name, a => a.isPlaying),
                Part<Slider>(o, s => "slider " + s.value, s => true),
            }.Where(p => p != null)));
        }
    }

    static string Part<T>(GameObject o, Func<T, string> text, Func<T, bool> shown)
    {
        T part = o.GetComponent<T>();
        return part != null && shown(part) ? text(part) : null;
    }
}
