// The start: a console host that does Unity's part (scenes, frames, input) for the game's scripts.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game's scripts from standard input, one command per line, most of them followed by
/// one simulated frame so their effects show to the next command.
/// </summary>
public static class Program {
    public static int Main(string[] args) {
        Scenes.Register();
        // The first command-line argument names the starting scene, otherwise SceneIntro;
        // Scenes.Register just above must have registered it.
        EngineHost.LoadScene(args.Length > 0 ? args[0] : "SceneIntro");
        Frames(1);
        string line;
        // Input ends at end of stream or once QuitRequested is set.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null) {
            // Splits into at most two parts, so the argument keeps any inner spaces: "click
            // Canvas/GNB/ShopButton" gives the command click and the path as its argument.
            string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            string arg = w.Length > 1 ? w[1] : null;
            // A bad argument, such as a non-number for frames or an unknown KeyCode name, is
            // printed as an error and the loop keeps reading.
            try {
                if (!Run(w[0], arg)) Console.WriteLine("unknown command: " + w[0]);
            } catch (Exception e) {
                Console.WriteLine("error: " + e.Message);
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns false only for an unknown command word; commands that change state run one frame
    /// afterwards, while show, tree, pause, ads and quit do not.
    /// </summary>
    public static bool Run(string cmd, string arg) {
        switch (cmd) {
            case "frames": Frames(int.Parse(arg)); break;
            case "click": Click(arg); break;
            case "tap": EngineHost.PressMouse(); Frames(1); break;
            case "key": EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Frames(1); break;
            case "show": Console.Write(Show(arg)); break;
            case "tree": Console.Write(Tree(arg)); break;
            case "drop": Scenes.Drop(float.Parse(arg, CultureInfo.InvariantCulture)); Frames(1); break;
            case "lift": Scenes.Lift(); Frames(1); break;
            case "pause": EngineHost.ApplicationPause(true); break;
            case "resume": EngineHost.ApplicationPause(false); Frames(1); break;
            // Any argument other than exactly "on", including none, switches ads off.
            case "ads": EngineHost.AdsAvailable = arg == "on"; break;
            case "scene": EngineHost.LoadScene(arg); Frames(1); break;
            case "quit": EngineHost.QuitRequested = true; break;
            default: return false;
        }
        return true;
    }

    /// <summary>
    /// Each frame advances 1/30 s; the loop stops early once QuitRequested is set.
    /// </summary>
    public static void Frames(int n) {
        for (int i = 0; i < n && !EngineHost.QuitRequested; ++i) EngineHost.RunFrame(1f / 30f);
    }

    static void Click(string path) {
        // An optional "#n" suffix picks the n-th match counting from 1, so "Button#2" takes the
        // second object whose path ends in the segment Button.
        string[] p = path.Split('#');
        int n = p.Length > 1 ? int.Parse(p[1]) : 1;
        // The leading slash makes the match cover whole segments: "/Canvas/GNB/ShopButton" ends
        // with "/ShopButton" but not with "/Button".
        Transform[] found = Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => ("/" + PathOf(t)).EndsWith("/" + p[0]));
        // An n outside 1..found.Length, or a match without a Button, leaves button null and prints
        // the "no button" message.
        Button button = n < 1 || n > found.Length ? null : found[n - 1].GetComponent<Button>();
        if (button == null) Console.WriteLine("no button at " + path);
        else if (!EngineHost.Click(button)) Console.WriteLine("not interactable: " + path);
        Frames(1);
    }

    /// <summary>
    /// A null path yields every transform without a parent; a path yields only what GameObject.Find
    /// returns, or nothing.
    /// </summary>
    static Transform[] Roots(string path) {
        if (path != null) {
            GameObject go = GameObject.Find(path);
            return go == null ? new Transform[0] : new[] { go.transform };
        }
        return Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.parent == null);
    }

    public static string Show(string path) {
        StringBuilder sb = new StringBuilder();
        foreach (Transform root in Roots(path))
            foreach (Text text in root.GetComponentsInChildren<Text>())
                sb.Append(PathOf(text.transform)).Append(": ").Append(text.text.Replace("\n", "\\n")).Append('\n');
        return sb.ToString();
    }

    public static string Tree(string path) {
        StringBuilder sb = new StringBuilder();
        foreach (Transform root in Roots(path)) Tree(root, 0, sb);
        return sb.ToString();
    }

    /// <summary>
    /// Prints one line per transform, indented two spaces per depth, then recurses over the
    /// children in order; a sprite comes from a SpriteRenderer first, else from an Image.
    /// </summary>
    static void Tree(Transform t, int depth, StringBuilder sb) {
        Vector3 p = t.position, s = t.localScale;
        SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
        Image image = t.GetComponent<Image>();
        Sprite sprite = sr != null ? sr.sprite : image != null ? image.sprite : null;
        sb.Append(' ', depth * 2).Append(t.gameObject.name).Append(t.gameObject.activeSelf ? "" : " (inactive)")
            .AppendFormat(CultureInfo.InvariantCulture, " pos({0:0.##}, {1:0.##}) scale({2:0.##}, {3:0.##})", p.x, p.y, s.x, s.y)
            .Append(sprite != null ? " sprite " + sprite.name : "").Append('\n');
        for (int i = 0; i < t.childCount; ++i) Tree(t.GetChild(i), depth + 1, sb);
    }

    /// <summary>
    /// Joins names from the root down with slashes, e.g. Canvas/GNB/Crystal.
    /// </summary>
    static string PathOf(Transform t) { return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name; }
}
