// The start's session: loads `splash`, runs frames and answers the typed commands (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// HostSession drives the engine one fixed frame at a time; every command that changes input or
/// sends a message then advances exactly one frame, so its effect is visible to the next command.
/// </summary>
public class HostSession
{
    public const float FrameTime = 1f / 60;
    public bool Quit { get { return Application.isQuitting; } }

    /// <summary>
    /// The order matters: the data directory and both builders are set before LoadScene, so that
    /// building "splash" and any prefab it loads go through Scenes. One frame then runs, so the
    /// scene has advanced once before the first command.
    /// </summary>
    public HostSession(string dataDir)
    {
        Application.persistentDataPath = dataDir;
        Engine.SceneBuilder = Scenes.Build;
        Resources.PrefabBuilder = Scenes.Prefab;
        Engine.LoadScene("splash", false);
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on every system locale; text that is not a
    /// number throws FormatException out of Run.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one typed command and returns what it prints.</summary>
    public string Run(string line)
    {
        // Empty entries are dropped, so "press  10   20" still gives three words; a blank or
        // all-space line prints nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        switch (words[0])
        {
            // The first active object matching by name or by having a component of that type name
            // is used. The message carries the target itself as its argument and does not fail
            // when no receiver handles it.
            case "click" when words.Length == 3:
                GameObject target = Engine.SceneObjects().Where(g => g.activeInHierarchy)
                    .FirstOrDefault(g => g.name == words[1] || g.GetComponent(words[1]) != null);
                if (target == null) return "no active object " + words[1];
                target.SendMessage(words[2], target, SendMessageOptions.DontRequireReceiver);
                Engine.Frame(FrameTime);
                return string.Empty;
            case "wait" when words.Length == 2:
                // The half-frame margin absorbs float error in t. For example, "wait 0.05"
                // compares t against 0.0417, so t = 0, 0.0167 and 0.0333 run three frames, or 0.05
                // s. Zero or negative seconds run none, and the loop stops early once quitting
                // starts.
                for (float t = 0; t < Number(words[1]) - FrameTime / 2 && !Quit; t += FrameTime) Engine.Frame(FrameTime);
                return string.Empty;
            // press and move share this code: both set the position and hold the button, so a move
            // while pressed acts as a drag.
            case "press" when words.Length == 3:
            case "move" when words.Length == 3:
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                Input.SetButton(true);
                Engine.Frame(FrameTime);
                return string.Empty;
            case "release" when words.Length == 1:
                Input.SetButton(false);
                Engine.Frame(FrameTime);
                return string.Empty;
            case "back" when words.Length == 1:
                Input.SetKeyDown(KeyCode.Escape);
                Engine.Frame(FrameTime);
                return string.Empty;
            case "screen" when words.Length == 1:
                return Screen();
            case "quit" when words.Length == 1:
                Application.Quit();
                return string.Empty;
            default:
                return "commands: click OBJECT METHOD, wait SECONDS, press X Y, move X Y, release, back, screen, quit";
        }
    }

    /// <summary>Every active label's text (unless faded out) and sprite's name, with its object's path.</summary>
    static string Screen()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject go in Engine.SceneObjects().Where(g => g.activeInHierarchy))
        {
            UILabel label = go.GetComponent<UILabel>();
            UISprite sprite = go.GetComponent<UISprite>();
            // A label wins over a sprite on the same object. Line breaks become spaces, so
            // "A\r\nB" shows as "A B". A disabled label, a zero-alpha label or an empty label
            // falls through to the sprite.
            string shown = label != null && label.enabled && label.alpha > 0 && label.text.Length > 0 ? label.text.Replace("\n", " ").Replace("\r", "")
                : sprite != null && sprite.enabled && sprite.spriteName.Length > 0 ? "[" + sprite.spriteName + "]" : null;
            if (shown == null) continue;
            string path = go.name;
            // Parent names are prepended up to the root, giving lines like "UI
            // Root/NoticeView/QuitConfirmView: [quit_confirm]"; with nothing shown, the result is
            // empty and the caller prints nothing.
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            text.AppendLine(path + ": " + shown);
        }
        return text.ToString().TrimEnd();
    }
}
