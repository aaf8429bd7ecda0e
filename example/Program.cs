/*
 * Drives the game from standard input: Main starts a run, then passes each line to Run until input
 * ends or Engine.HasQuit turns true. Start clears the saved preferences and engine state,
 * registers the scenes, loads build index 0 and plays one frame, so Start methods have run before
 * the first command. Each recognised command except wait plays one frame, with its action as that
 * frame's input; blank and unknown lines play none. A missing object produces a printed line, not
 * an exception.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays Unity's part for the game's scripts. It registers the scenes, loads the main
/// menu, runs a frame, then reads the player's commands, one a line, and runs a frame after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>A new run: nothing saved, the main menu loaded and its first frame played.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Load(0);
        Engine.Step();
    }

    /// <summary>Runs one frame with the command as the player's input; wait runs frames for that long.</summary>
    public static void Run(string line)
    {
        // Runs of spaces collapse, and a blank line yields no words, so it returns before any
        // frame is played.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // The words after the verb, rejoined with single spaces, form the object name, so names
        // may contain spaces.
        string name = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "click":
                Engine.Step(() => Click(name));
                break;
            case "toggle":
                Engine.Step(() =>
                {
                    var toggle = Control<Toggle>(name);
                    if (toggle != null)
                    {
                        toggle.isOn = !toggle.isOn;
                    }
                });
                break;
            case "slide":
                Engine.Step(() =>
                {
                    // The last word is the value and the words between are the name: "slide
                    // sensitivity 0.5" sets the sensitivity slider to 0.5. A bad number throws
                    // inside the frame's input, where Step reports it.
                    var slider = Control<Slider>(string.Join(" ", words.Skip(1).SkipLast(1)));
                    if (slider != null)
                    {
                        slider.value = float.Parse(words.Last(), CultureInfo.InvariantCulture);
                    }
                });
                break;
            // Any other key falls through to default and is reported as not a command.
            case "key" when name == "escape":
                Engine.Step(() => Engine.Press(KeyCode.Escape));
                break;
            case "aim":
                Engine.Step(() => Aim(name));
                break;
            case "wait" when float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // Frames are 1/60 s, so "wait 1.5" plays 90 frames. A value of 1/120 s or less, or
                // a negative one, plays none, and a value that does not parse falls through to
                // default.
                int frames = (int)Math.Round(seconds * 60);
                for (int i = 0; i < frames && !Engine.HasQuit; i++)
                {
                    Engine.Step();
                }
                break;
            case "show":
                Engine.Step(Show);
                break;
            case "prefs":
                Engine.Step(() =>
                {
                    foreach (var pref in Engine.Prefs)
                    {
                        Console.WriteLine(pref.Key + " = " + pref.Value);
                    }
                });
                break;
            default:
                Console.WriteLine("'" + line.Trim() + "' is not a command");
                break;
        }
    }

    static void Click(string name)
    {
        var button = Control<Button>(name);
        // Control has already reported a missing button, so this message only reaches a button
        // that exists but is not interactable or is disabled.
        if (button != null && button.interactable && button.enabled)
        {
            button.onClick.Invoke();
        }
        else if (button != null)
        {
            Console.WriteLine(name + " can't be tapped now");
        }
    }

    static void Aim(string name)
    {
        GameObject player = GameObject.Find("Player"), target = GameObject.Find(name);
        if (player == null || target == null)
        {
            Console.WriteLine("There is no Player and " + name + " to aim at");
            return;
        }
        player.transform.rotation = Quaternion.LookRotation(target.transform.position - player.transform.position);
    }

    /// <summary>The active control of that name; says so when there is none.</summary>
    static T Control<T>(string name) where T : Component
    {
        GameObject go = GameObject.Find(name);
        // Unity's bool conversion makes a missing or destroyed object false, so GetComponent runs
        // only on a live one.
        T control = go ? go.GetComponent<T>() : null;
        if (control == null)
        {
            Console.WriteLine("There is no " + typeof(T).Name.ToLower() + " " + name + " on the screen");
        }
        return control;
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale +
                          (RenderSettings.skybox ? ", skybox " + RenderSettings.skybox.name : ""));
        foreach (GameObject root in Engine.Roots)
        {
            Show(root, 1);
        }
    }

    static void Show(GameObject go, int depth)
    {
        // An inactive object hides its whole subtree, because its children are never visited.
        if (!go.activeInHierarchy)
        {
            return;
        }
        string line = new string(' ', depth * 2) + go.name;
        var text = go.GetComponent<Text>();
        if (text)
        {
            line += text.enabled ? " \"" + text.text + "\"" : " (text hidden)";
        }
        var button = go.GetComponent<Button>();
        if (button)
        {
            // At depth 1 (two spaces), a button named play that is not interactable prints as "
            // play [button, not interactable]".
            line += " [button" + (button.interactable ? "" : ", not interactable") + (button.enabled ? "" : ", disabled") + "]";
        }
        var slider = go.GetComponent<Slider>();
        if (slider)
        {
            line += " [slider " + slider.value + "]";
        }
        var toggle = go.GetComponent<Toggle>();
        if (toggle)
        {
            line += " [toggle " + (toggle.isOn ? "on" : "off") + "]";
        }
        var audio = go.GetComponent<AudioSource>();
        if (audio && audio.isPlaying)
        {
            line += " (playing " + (audio.clip ? audio.clip.name : "sound") + ")";
        }
        var animation = go.GetComponent<Animation>();
        if (animation)
        {
            // The clip being played, if any, and the position let movement be followed from one
            // frame to the next.
            line += (animation.playing == null ? "" : " {" + animation.playing + "}") + " at " + go.transform.position;
        }
        Console.WriteLine(line);
        foreach (Transform child in go.transform)
        {
            Show(child.gameObject, depth + 1);
        }
    }
}
