// The host: loads the scene, plays the engine's frame loop from typed commands, one a line, and
// prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Step = 0.02f;
    static StringWriter written = new StringWriter();

    public static void Main()
    {
        var output = Console.Out;
        output.Write(Start());
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            if (line.Trim().Length > 0) output.Write(Command(line));
        }
    }

    /// <summary>
    /// Loads the scene and lets it come alive; returns the first screen.
    /// </summary>
    public static string Start()
    {
        // The ad stand-in writes its lines to standard output; they are gathered and shown with the screen.
        Console.SetOut(written);
        Scene.Load();
        Frames(1);
        return Screen();
    }

    /// <summary>
    /// Carries out one command line; returns it, a line when it can't be done, and the screen.
    /// </summary>
    public static string Command(string line)
    {
        var answer = Run(line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        return "> " + line.Trim() + "\n" + (answer != null ? answer + "\n" : "") + Screen();
    }

    /// <summary>
    /// Carries out one command; returns a line when the command can't be done.
    /// </summary>
    static string Run(string[] words)
    {
        try
        {
            switch (words[0])
            {
                case "click": return Click(string.Join(" ", words.Skip(1)));
                case "tap":
                    Press(Point(words, 1), Point(words, 1), 0);
                    return null;
                case "swipe":
                    Press(Point(words, 1), Point(words, 3), words.Length > 5 ? Number(words[5]) : 0.2f);
                    return null;
                case "hold":
                    Press(Point(words, 1), Point(words, 1), Number(words[3]));
                    return null;
                case "key":
                    KeyCode key;
                    if (words.Length < 2 || !Enum.TryParse(words[1], out key)) return "unknown key: " + string.Join(" ", words.Skip(1));
                    Host.PressKey(key);
                    Frames(1);
                    return null;
                case "wait":
                    Frames(Mathf.CeilToInt(Number(words[1]) / Step));
                    return null;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            return "bad command: " + string.Join(" ", words);
        }
        return "unknown command: " + string.Join(" ", words);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static Vector2 Point(string[] words, int index)
    {
        return new Vector2(Number(words[index]), Number(words[index + 1]));
    }

    /// <summary>
    /// The mouse goes down at from, moves in a straight line to to over the given seconds, and is
    /// released there.
    /// </summary>
    static void Press(Vector2 from, Vector2 to, float seconds)
    {
        Host.SetMouse(from, true);
        Frames(1);
        int steps = Mathf.CeilToInt(seconds / Step);
        for (int i = 1; i <= steps; i++)
        {
            Host.SetMouse(from + (to - from) * ((float)i / steps), true);
            Frames(1);
        }
        Host.SetMouse(to, false);
        Frames(1);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame();
        }
    }

    static string Click(string name)
    {
        var button = Visible().Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null && b.name == name);
        if (button == null) return "no button " + name + " on the screen";
        if (!button.interactable) return name + " is not interactable";
        button.onClick.Invoke();
        Frames(1);
        return null;
    }

    /// <summary>
    /// Every object under the screens that shows, in the order of the hierarchy.
    /// </summary>
    static IEnumerable<GameObject> Visible()
    {
        if (UIManager.Instance == null) return Enumerable.Empty<GameObject>();
        return Tree(UIManager.Instance.transform).Where(go => go.activeInHierarchy);
    }

    static IEnumerable<GameObject> Tree(Transform t)
    {
        yield return t.gameObject;
        for (int i = 0; i < t.childCount; i++)
        {
            foreach (var go in Tree(t.GetChild(i))) yield return go;
        }
    }

    static string Texts(GameObject go)
    {
        var text = go.GetComponent<Text>();
        return text != null && text.enabled && !string.IsNullOrEmpty(text.text) ? text.text.Replace("\r", "").Replace("\n", " / ") : null;
    }

    /// <summary>
    /// The current display, its texts and buttons, then the sounds and ad lines since the last print.
    /// </summary>
    static string Screen()
    {
        var screen = new StringWriter();
        screen.WriteLine("[" + (UIManager.Instance != null ? UIManager.Instance.currentDisplay.ToString() : "no display") + "]");
        var inButtons = new HashSet<GameObject>();
        foreach (var go in Visible())
        {
            var button = go.GetComponent<Button>();
            if (button != null)
            {
                var labels = Tree(go.transform).Where(c => c.activeInHierarchy).Select(c => { inButtons.Add(c); return Texts(c); }).Where(s => s != null);
                screen.WriteLine("  button " + go.name + (button.interactable ? "" : " (not interactable)") + ": " + string.Join(" | ", labels));
            }
            else if (!inButtons.Contains(go) && Texts(go) != null)
            {
                screen.WriteLine("  " + go.name + ": " + Texts(go));
            }
        }
        var sounds = Host.TakeSounds();
        if (sounds.Count > 0) screen.WriteLine("  sounds: " + string.Join(", ", sounds));
        foreach (var line in written.ToString().Split('\n').Where(l => l.Trim().Length > 0))
        {
            screen.WriteLine("  " + line.TrimEnd());
        }
        written.GetStringBuilder().Clear();
        return screen.ToString();
    }
}
