// Stand-in for Unity's player: the device and the screen, as typed commands read between frames
// (wait N, click PATH, press PATH, release PATH, type PATH TEXT, key NAME, screen), and frames paced in real time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

public static partial class Player
{
    /// <summary>Real milliseconds a frame lasts at least, so that network replies can arrive while the game waits (tests set less).</summary>
    public static int FrameMilliseconds = 5;

    /// <summary>Runs frames until Application.Quit or count, each lasting at least FrameMilliseconds; returns the number run.</summary>
    public static int RunFrames(int count)
    {
        Stopwatch clock = new Stopwatch();
        int n = 0;
        while (!PlayerLoop.QuitRequested && n < count)
        {
            clock.Restart();
            PlayerLoop.RunFrame();
            n++;
            int left = FrameMilliseconds - (int)clock.ElapsedMilliseconds;
            if (left > 0)
            {
                Thread.Sleep(left);
            }
        }
        return n;
    }

    /// <summary>
    /// Runs the commands, one a line, until the end of input or Application.Quit. Each command is echoed as
    /// "> line"; the screen's lines start with "| " and errors with "! ". Blank lines and "#" lines are skipped.
    /// </summary>
    public static void RunCommands(TextReader input, TextWriter output)
    {
        string line;
        while (!PlayerLoop.QuitRequested && (line = input.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
            {
                continue;
            }
            line = line.TrimStart();
            output.WriteLine("> " + line);
            // The command, its path, and the rest of the line as it was typed (the text of "type").
            string[] parts = line.Split(new[] { ' ' }, 2);
            string rest = parts.Length > 1 ? parts[1].TrimStart() : string.Empty;
            int space = rest.IndexOf(' ');
            string path = space < 0 ? rest.TrimEnd() : rest.Substring(0, space);
            string text = space < 0 ? string.Empty : rest.Substring(space + 1);
            int n;
            if (parts[0] == "wait" && int.TryParse(rest, out n))
            {
                RunFrames(n);
            }
            else if (parts[0] == "click" && path.Length > 0 && text.Trim().Length == 0)
            {
                Click(path, output);
            }
            else if ((parts[0] == "press" || parts[0] == "release") && path.Length > 0 && text.Trim().Length == 0)
            {
                Press(path, parts[0] == "press", output);
            }
            else if (parts[0] == "type" && path.Length > 0)
            {
                TypeInto(path, text, output);
            }
            else if (parts[0] == "key" && path.Length > 0 && text.Trim().Length == 0)
            {
                Key(path, output);
            }
            else if (parts[0] == "screen" && rest.Trim().Length == 0)
            {
                PrintScreen(output);
            }
            else
            {
                output.WriteLine("! unknown command (wait N, click PATH, press PATH, release PATH, type PATH TEXT, key NAME, screen): " + line);
            }
        }
        output.Flush();
    }

    /// <summary>
    /// An active object by its full path from a scene root, or null after an error line. A name followed by "#k" is
    /// the k-th active one of that name among its siblings (as `screen` prints the second and later ones: a list's
    /// items that share their prefab's name).
    /// </summary>
    static GameObject At(string path, TextWriter output)
    {
        GameObject go = null;
        List<GameObject> candidates = new List<GameObject>(PlayerLoop.SceneRoots());
        foreach (string element in path.Trim('/').Split('/'))
        {
            go = Nth(candidates, element);
            if (go == null)
            {
                break;
            }
            candidates.Clear();
            foreach (Transform child in go.transform)
            {
                candidates.Add(child.gameObject);
            }
        }
        if (go == null)
        {
            output.WriteLine("! no active object at " + path);
        }
        return go;
    }

    /// <summary>The k-th active object named so ("name" or "name#k").</summary>
    static GameObject Nth(List<GameObject> candidates, string element)
    {
        string name = element;
        int k = 1;
        int hash = element.LastIndexOf('#');
        if (hash > 0 && int.TryParse(element.Substring(hash + 1), out k))
        {
            name = element.Substring(0, hash);
        }
        else
        {
            k = 1;
        }
        foreach (GameObject go in candidates)
        {
            if (go.activeInHierarchy && go.name == name && --k == 0)
            {
                return go;
            }
        }
        return null;
    }

    /// <summary>As NGUI's UICamera does for a tap: OnPress(true), OnPress(false), then OnClick, to the object under the finger.</summary>
    static void Click(string path, TextWriter output)
    {
        GameObject go = At(path, output);
        if (go == null)
        {
            return;
        }
        if (ColliderOff(go))
        {
            output.WriteLine("! the object at " + path + " takes no click (its collider is off: the game disabled it)");
            return;
        }
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>A finger held down on the object (press: OnPress(true)) and lifted again later (release: OnPress(false)), as NGUI tells a hold.</summary>
    static void Press(string path, bool down, TextWriter output)
    {
        GameObject go = At(path, output);
        if (go == null)
        {
            return;
        }
        if (down && ColliderOff(go))
        {
            output.WriteLine("! the object at " + path + " takes no press (its collider is off: the game disabled it)");
            return;
        }
        go.SendMessage("OnPress", down, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Sets the field's value as typing it would (a placeholder's field gets the UIInput its prefab would hold).</summary>
    static void TypeInto(string path, string text, TextWriter output)
    {
        GameObject go = At(path, output);
        if (go == null)
        {
            return;
        }
        UIInput input = go.GetComponent<UIInput>();
        if (input == null)
        {
            output.WriteLine("! no UIInput at " + path);
            return;
        }
        input.value = text;
    }

    /// <summary>The device's key (a KeyCode name; Escape is the back key) pressed for one frame, which runs.</summary>
    static void Key(string name, TextWriter output)
    {
        KeyCode key;
        if (!Enum.TryParse(name, true, out key) || !Enum.IsDefined(typeof(KeyCode), key))
        {
            output.WriteLine("! no key " + name + " (Escape is the back key)");
            return;
        }
        Input.PressKey(key);
        RunFrames(1);
    }

    /// <summary>
    /// Prints "== screen (frame N) ==" and a line "| path [click] input="value" "label text" sprite=name" for each
    /// active object that shows something or takes a click; for the layout also every object down to two levels
    /// under uiRoot (its camera, the screens), and under other roots those down to that depth above something shown.
    /// </summary>
    static void PrintScreen(TextWriter output)
    {
        output.WriteLine("== screen (frame " + Time.frameCount + ") ==");
        List<string> lines = new List<string>();
        Dictionary<string, int> seen = new Dictionary<string, int>();
        foreach (GameObject root in PlayerLoop.SceneRoots())
        {
            if (root.activeInHierarchy)
            {
                ListObject(root, Numbered(root.name, seen), 0, root.name == "uiRoot", lines);
            }
        }
        foreach (string line in lines)
        {
            output.WriteLine("| " + line);
        }
    }

    /// <summary>The name as a path element: the second and later active siblings of one name get "#k".</summary>
    static string Numbered(string name, Dictionary<string, int> seen)
    {
        int k;
        seen.TryGetValue(name, out k);
        seen[name] = ++k;
        return k == 1 ? name : name + "#" + k;
    }

    /// <summary>Adds the object's line and those of its subtree; true if any was added.</summary>
    static bool ListObject(GameObject go, string path, int depth, bool uiRoot, List<string> lines)
    {
        int at = lines.Count;
        bool below = false;
        Dictionary<string, int> seen = new Dictionary<string, int>();
        foreach (Transform child in go.transform)
        {
            if (child.gameObject.activeInHierarchy)
            {
                below |= ListObject(child.gameObject, path + "/" + Numbered(child.name, seen), depth + 1, uiRoot, lines);
            }
        }
        string shown = Shown(go);
        if (shown.Length > 0 || (depth <= 2 && (uiRoot || below)))
        {
            lines.Insert(at, path + shown);
            return true;
        }
        return below;
    }

    /// <summary>What the object shows and whether it takes a click; only the components it holds are read (GetComponents of a
    /// component class would add to a placeholder).</summary>
    static string Shown(GameObject go)
    {
        string s = TakesClick(go) ? " [click]" : string.Empty;
        Component[] held = go.GetComponents<Component>();
        foreach (Component c in held)
        {
            if (c is UIInput input) { s += " input=\"" + input.value + "\""; }
        }
        foreach (Component c in held)
        {
            if (c is UILabel label && label.enabled && label.text.Length > 0)
            {
                // A zero character draws nothing.
                s += " \"" + label.text.Replace("\0", string.Empty).Replace("\n", "\\n") + "\"";
            }
        }
        foreach (Component c in held)
        {
            if (c is UISprite sprite && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
            {
                s += " sprite=" + sprite.spriteName;
            }
        }
        return s;
    }

    static bool TakesClick(GameObject go)
    {
        if (ColliderOff(go))
        {
            return false;
        }
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is UIEventListener listener && listener.enabled && (listener.onClick != null || listener.onPress != null))
            {
                return true;
            }
        }
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is UIButton button && button.isEnabled && button.onClick.Exists(d => d != null))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The object holds a collider that is off (collider.enabled false, or UIButton.isEnabled false): NGUI's tap finds
    /// only enabled colliders, so nothing on the object hears it.
    /// </summary>
    static bool ColliderOff(GameObject go)
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Collider collider && !collider.enabled)
            {
                return true;
            }
        }
        return false;
    }
}
