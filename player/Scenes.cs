// The game's scenes, placed as their scene files would place them (the scenes themselves are not
// written): named objects with the scripts of src/ on them, public fields filled by name, and the
// inspector values that the scripts need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Result reads 49 sprites, so every array field is that long.
    /// </summary>
    const int ArrayLength = 49;

    /// <summary>
    /// Wig i's shop values, for HairGet and Shopping.
    /// </summary>
    static readonly Dictionary<string, Func<int, double>> Wigs = new Dictionary<string, Func<int, double>>
    {
        ["wigValue"] = i => 500 * i,
        ["lifeBonus"] = i => 1 + i % 3,
        ["scoreBonus"] = i => 1 + i % 2,
        ["carrotBonus"] = i => i % 3,
        ["collectionBonus"] = i => 0.01,
        ["handSpeedChange"] = i => 0.01 * (i % 5),
        ["starValue"] = i => 1 + i / 6,
    };

    /// <summary>
    /// Build order: Logo.cs loads 1, Zero_Zoe.cs 3 and Tutorial.cs 4.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Logo", () => Build(
            Shown("Logo", typeof(Logo)),
            Hidden("ExitGUI", typeof(Exit_Android))));
        Engine.Register("Title", () => Build(
            Shown("Title", typeof(Title)),
            Shown("MainMenu", typeof(MainMenu)),
            Hidden("BGM", typeof(Bgm), typeof(AudioSource)),
            Hidden("ExitGUI", typeof(Exit_Android))));
        Engine.Register("Opening", () => Build(
            Shown("Openning", typeof(Openning)),
            Hidden("ExitGUI", typeof(Exit_Android))));
        Engine.Register("Loading", () => Build(
            Shown("Tutorial", typeof(Tutorial)),
            Shown("Google_Login", typeof(Google_Login)),
            Hidden("ExitGUI", typeof(Exit_Android))));
        Engine.Register("Play", () => Build(
            Shown("GameManager", typeof(GameManager), typeof(AudioSource)),
            Shown("GUI", typeof(NoteGet), typeof(AudioSource)),
            At(Shown("Left_Hand", typeof(Hands), typeof(Collider)), -5.5f),
            At(Shown("Right_Hand", typeof(Collider)), 5.5f),
            At(Shown("Hero", typeof(Rigidbody), typeof(Collider)), 0f),
            Shown("GoogleSystem", typeof(GoogleSystem)),
            Shown("Voice", typeof(Voice_Play), typeof(AudioSource)),
            Shown("Result_Face_Image", typeof(Voice_Play), typeof(AudioSource)),
            Shown("Main Camera", typeof(Camera), typeof(Camera_Final)),
            Shown("Open_Font", typeof(OpenFontChanger)),
            Shown("FX_Karma_01"),
            Shown("LevelEffect", typeof(LevelEffect), typeof(AudioSource)),
            Hidden("Contunue_GUI", typeof(Continues)),
            Hidden("PauseGUI", typeof(PauseGui)),
            Hidden("ExitGUI", typeof(Exit_Android)),
            Hidden("Zero", typeof(Zero_Zoe)),
            Hidden("FX_Karma_Failed", typeof(Effect_Size)),
            Hidden("LevelUp", typeof(Off_Object)),
            Shown("HairGet", typeof(HairGet), typeof(AudioSource)),
            Shown("Shopping", typeof(Shopping)),
            Hidden("LackMessage", typeof(LackMessage)),
            Shown("WigGetLang", typeof(WigGetLang)),
            Shown("LogoLang", typeof(LogoLang)),
            Shown("ShareScreen", typeof(ShareScreen)),
            Shown("Share_Screen", typeof(Share_Screen)),
            Shown("Result_Font", typeof(Result_Font)),
            Shown("SceneMove", typeof(SceneMove))));
    }

    static GameObject Shown(string name, params Type[] parts)
    {
        GameObject o = Blank(name);
        foreach (Type part in parts)
        {
            o.AddComponent(part);
        }
        return o;
    }

    static GameObject Hidden(string name, params Type[] parts)
    {
        GameObject o = Shown(name, parts);
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// The hands and the hero stand on the line y -2.6, where NoteGet.Reset_Hand puts the hands.
    /// </summary>
    static GameObject At(GameObject o, float x)
    {
        o.transform.position = new Vector3(x, -2.6f, 0);
        return o;
    }

    /// <summary>
    /// Every object carries an Image and a SpriteRenderer, as the scripts look either up.
    /// </summary>
    static GameObject Blank(string name)
    {
        GameObject o = new GameObject(name);
        o.AddComponent<Image>();
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    static void Build(params GameObject[] placed)
    {
        MonoBehaviour[] scripts = placed.SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToArray();
        foreach (MonoBehaviour script in scripts)
        {
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(script) == null)
                {
                    f.SetValue(script, (script is HairGet || script is Shopping) && Wigs.ContainsKey(f.Name)
                        ? WigValues(f.FieldType.GetElementType(), Wigs[f.Name])
                        : Value(f.FieldType, f.Name));
                }
            }
            Inspect(script);
        }
    }

    /// <summary>
    /// A field named after an object gets it, a script type gets the scene's script, and anything
    /// else a blank named after the field. A blank object or array entry waits hidden for a script
    /// to show it; a blank component, which no script shows, is shown from the start.
    /// </summary>
    static object Value(Type type, string name, bool entry = false)
    {
        if (type.IsArray)
        {
            Array values = Array.CreateInstance(type.GetElementType(), ArrayLength);
            for (int i = 0; i < ArrayLength; i++)
            {
                values.SetValue(Value(type.GetElementType(), name + "[" + i + "]", true), i);
            }
            return values;
        }
        if (type == typeof(Sprite) || type == typeof(AudioClip))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        if (type.Assembly == typeof(GameManager).Assembly && typeof(MonoBehaviour).IsAssignableFrom(type))
        {
            return Engine.Objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        }
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            GameObject o = Engine.Objects.FirstOrDefault(x => x.name == name);
            if (o == null)
            {
                o = Blank(name);
                o.SetActive(type != typeof(GameObject) && !entry);
            }
            return type == typeof(GameObject) ? (object)o : o.GetComponent(type) ?? o.AddComponent(type);
        }
        if (type.IsValueType && !type.IsPrimitive)
        {
            object fields = Activator.CreateInstance(type);
            foreach (FieldInfo f in type.GetFields())
            {
                f.SetValue(fields, Value(f.FieldType, name + "." + f.Name, entry));
            }
            return fields;
        }
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    static Array WigValues(Type type, Func<int, double> value)
    {
        Array values = Array.CreateInstance(type, ArrayLength);
        for (int i = 0; i < ArrayLength; i++)
        {
            values.SetValue(Convert.ChangeType(value(i), type), i);
        }
        return values;
    }

    /// <summary>
    /// What the inspector sets beyond the fields that match by name.
    /// </summary>
    static void Inspect(MonoBehaviour script)
    {
        switch (script)
        {
            case Exit_Android exit:
                exit.Exit_GUI = exit.gameObject;
                break;
            case Off_Object off:
                off.objects = off.gameObject;
                break;
            case NoteGet notes:
                notes.rank = new[] { "C", "B", "A", "S" };
                notes.Char_Hero = GameObject.Find("Hero");
                break;
            case Hands hands:
                hands.balance = 0.1f;
                break;
            case Tutorial tutorial:
                tutorial.Delay_Time = 0;
                break;
            case Title title:
                title.m_LogOutButton.gameObject.SetActive(false);
                break;
            case Camera_Final final:
                final.Main = final.GetComponent<Camera>();
                break;
            case HairGet hair:
                hair.Google = GameObject.Find("GoogleSystem");
                break;
        }
    }
}
