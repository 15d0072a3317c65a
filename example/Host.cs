/*
 * Does the engine's part for the game's scripts: registers the scenes, loads scene 0, runs the
 * frame loop and turns typed commands into what the player does. After each command it prints
 * each visible Text whose content changed, as `ObjectName: text`.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Object = UnityEngine.Object;

/// <summary>
/// Each Host starts the game over: its constructor resets all static engine state, so a second Host
/// does not share the first one's objects.
/// </summary>
public class Host
{
    // What the on-screen buttons' OnClick calls on the Player besides pressing the button.
    static readonly Dictionary<string, string> onClick = new Dictionary<string, string>
    {
        ["Jump"] = "jumpBtn", ["Dash"] = "dashBtn", ["Attack"] = "attackBtn",
    };

    readonly TextWriter output;
    /// <summary>
    /// The text last printed for each Text. A Text that was never printed counts as empty, so a
    /// Text that starts empty is printed only once it gets content.
    /// </summary>
    readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public Host(string saveDir, TextWriter output = null)
    {
        this.output = output ?? Console.Out;
        Application.persistentDataPath = saveDir;
        Engine.Reset();
        Debug.output = this.output;
        Directory.CreateDirectory(saveDir);
        SceneManager.Register(0, Scenes.MainMenu);
        SceneManager.Register(1, Scenes.Dialogue);
        SceneManager.Register(2, Scenes.Game);
        SceneManager.loaded += index => this.output.WriteLine("scene " + index);
        SceneManager.LoadScene(0);
        // Runs one frame before printing the starting texts, so every print, this one included,
        // follows at least one frame.
        Engine.Step();
        ShowChanges();
    }

    public bool Quit => Application.quitRequested;

    public void Run(string line)
    {
        // The command word is split from the untouched rest. For example, "hold Space 0.5" gives
        // the words "hold" and "Space 0.5", and args "Space" and "0.5". An empty line gives the
        // word "", which returns without printing.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        string[] args = rest.Split(' ');
        switch (words[0])
        {
            case "wait": Engine.Run(Number(rest)); break;
            case "key": Hold(rest, 0); break;
            case "hold": Hold(args[0], Number(args[1])); break;
            case "button": Tap(rest); break;
            case "axis": Axis(args[0], Number(args[1])); break;
            // A bare "click" passes "", which Click reports as nothing to click.
            case "click": Click(words.Length > 1 ? rest : ""); break;
            case "type": Type(rest); break;
            case "": return;
            default: output.WriteLine("unknown command: " + words[0]); return;
        }
        // Empty and unknown commands return before this point, so only commands that ran frames
        // print changes.
        ShowChanges();
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Looked up on every use, so it follows the current scene's Player and is null (false) where
    /// there is none, as in the menu.
    /// </summary>
    static Player Player => Object.FindObjectOfType<Player>();

    /// <summary>
    /// The key is down for the first frame, and the later frames fill up the requested time. For
    /// 0.5, that is one Step plus Run(0.48), which rounds to 24 steps: 25 frames in all. For "key"
    /// (0 seconds), Run(-0.02) rounds to -1 steps, so only the one frame runs.
    /// </summary>
    static void Hold(string key, float seconds)
    {
        var code = Enum.Parse<KeyCode>(key);
        Input.Press(code);
        Engine.Step();
        Engine.Run(seconds - Engine.FrameSeconds);
        Input.Release(code);
    }

    static void Tap(string button)
    {
        // SetButtonDown stores the next frame number, and Step increments the frame first, so
        // GetButtonDown is true during exactly that one Step.
        CrossPlatformInputManager.SetButtonDown(button);
        if (onClick.TryGetValue(button, out string method) && Player) Engine.Send(Player, method, null);
        Engine.Step();
        CrossPlatformInputManager.SetButtonUp(button);
    }

    static void Axis(string axis, float value)
    {
        // The axis value persists after the step until another axis command changes it; "axis
        // Horizontal 0" stops the movement.
        CrossPlatformInputManager.SetAxis(axis, value);
        // The left and right buttons of the stick count for the tutorial.
        if (axis == "Horizontal" && value != 0 && Player) Engine.Send(Player, value < 0 ? "leftButton" : "rightButton", null);
        Engine.Step();
    }

    void Click(string spec)
    {
        string[] parts = spec.Split(' ', 2);
        int dot = parts[0].LastIndexOf('.');
        // The text before the last dot names a type in the Player's assembly, and the text after
        // it names the method. Without a dot, or with an unknown type or no live object of it,
        // nothing is clicked.
        Type type = dot < 0 ? null : typeof(Player).Assembly.GetType(parts[0].Substring(0, dot));
        var target = type == null ? null : Object.FindObjectOfType(type) as MonoBehaviour;
        if (!target)
        {
            output.WriteLine("nothing to click: " + spec);
            return;
        }
        // An argument that parses as an int is sent as an int, and any other argument as a string.
        // No argument gives null, which makes Send look for a method with no parameters.
        object arg = parts.Length < 2 ? null : int.TryParse(parts[1], out int n) ? n : parts[1];
        Engine.Send(target, parts[0].Substring(dot + 1), arg);
        Engine.Step();
    }

    static void Type(string text)
    {
        InputField field = null;
        foreach (GameObject go in Engine.Live())
            if (go.GetComponent<InputField>() is InputField f && (field == null || go.activeInHierarchy)) field = f;
        if (field != null) field.text = text;
        Engine.Step();
    }

    void ShowChanges()
    {
        // Hidden Texts keep their stored value, so a Text shown again with the same content is not
        // printed again.
        foreach (GameObject go in Engine.Live())
            if (go.activeInHierarchy && go.GetComponent<Text>() is Text t && t.enabled)
            {
                shown.TryGetValue(t, out string before);
                if ((before ?? "") == t.text) continue;
                shown[t] = t.text;
                output.WriteLine(go.name + ": " + t.text);
            }
    }
}
