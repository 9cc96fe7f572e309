using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine and the game keep their state in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes that the start builds through the console player, as a person types, each
/// test from a fresh start of the program with its own PlayerPrefs file.
/// </summary>
public class Player
{
    static readonly List<KeyValuePair<FieldInfo, object>> atStart = new List<KeyValuePair<FieldInfo, object>>();
    readonly ConsolePlayer console = new ConsolePlayer();
    public readonly List<string> output = new List<string>();

    static Player()
    {
        foreach (Assembly assembly in new[] { typeof(loadText).Assembly, typeof(GameObject).Assembly })
            foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral) atStart.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(null)));
    }

    /// <summary>
    /// Puts every static field back as it was when the program started, saves the given
    /// PlayerPrefs, then loads the Title scene. A key holding a page is saved as a string, any
    /// other key as the int 1.
    /// </summary>
    public static Player Start(params string[] prefs)
    {
        foreach (KeyValuePair<FieldInfo, object> field in atStart)
        {
            if (!field.Key.IsInitOnly) field.Key.SetValue(null, field.Value);
            else if (field.Value is IList list) list.Clear();
            else if (field.Value is IDictionary dictionary) dictionary.Clear();
        }
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid() + ".txt");
        foreach (string pref in prefs)
        {
            string[] pair = pref.Split('=');
            if (pair.Length == 2) PlayerPrefs.SetString(pair[0], pair[1]);
            else PlayerPrefs.SetInt(pref, 1);
        }
        Scenes.Register();
        SceneManager.LoadScene("Title");
        Player player = new Player();
        player.output.AddRange(player.console.Begin());
        return player;
    }

    public static Player NewGame()
    {
        Player player = Start();
        player.Do("click NewGame", "wait 5");
        return player;
    }

    /// <summary>Loads, from the title, a game saved on the page with the given flags set.</summary>
    public static Player LoadGame(string page, params string[] flags)
    {
        Player player = Start(flags.Concat(new[] { "Save", "pageNum=" + page }).ToArray());
        player.Do("click LoadGame", "wait 5");
        return player;
    }

    /// <summary>Runs the commands and answers with what they printed.</summary>
    public List<string> Do(params string[] commands)
    {
        List<string> printed = new List<string>();
        foreach (string command in commands) printed.AddRange(console.Run(command));
        output.AddRange(printed);
        return printed;
    }

    public List<string> Screen { get { return ConsolePlayer.Screen(); } }

    public bool Shows(string line) { return Screen.Contains(line); }

    /// <summary>The screen line that starts so, or null.</summary>
    public string Line(string start) { return Screen.FirstOrDefault(line => line.StartsWith(start)); }

    /// <summary>The number that ends the screen line starting so.</summary>
    public float Number(string start)
    {
        string line = Line(start);
        return float.Parse(line.Substring(line.LastIndexOf(' ') + 1), CultureInfo.InvariantCulture);
    }

    public void AssertPage(string page)
    {
        Assert.Contains("text storyText: Page " + page + ".", Screen);
        Assert.DoesNotContain(output, line => line.StartsWith("error"));
    }
}
