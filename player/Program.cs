// The start: plays the Unity player's part. Builds the first scene (menu), runs frames, reads commands on
// standard input and prints what the screen would show. Debug.Log goes to standard error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main() => PlayerConsole.Run(Console.In, Console.Out);
}

public static class PlayerConsole
{
    static readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
    static List<string> lastClickables = new List<string>();
    static GameObject hovered;
    static bool quit;
    static Transform camera;
    static Vector3 cameraAt;

    /// <summary>Starts the game at the menu, then runs each command read (echoed) until quit or the end of input.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        shown.Clear();
        lastClickables = new List<string>();
        hovered = null;
        quit = false;
        Application.quitting -= Quitting;
        Application.quitting += Quitting;
        Scenes.Install();
        SceneManager.LoadScene("menu");
        EngineLoop.Frames(2);
        Screen(output, false);
        string line;
        while (!quit && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#")) continue;
            output.WriteLine("> " + line);
            Command(line, output);
            Screen(output, line == "show");
        }
        if (!quit) Application.Quit(); // the end of input ends the game as `quit` does: Unity's player saves PlayerPrefs then
        output.Flush();
    }

    static void Quitting() => quit = true;

    /// <summary>A fault in what a command sets off is logged, as Unity's event system logs it, and the game goes on.</summary>
    static void Command(string line, TextWriter output)
    {
        try { Do(line, output); }
        catch (Exception e) { Debug.LogException(e); }
    }

    static void Do(string line, TextWriter output)
    {
        var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string verb = parts[0], arg = parts.Length > 1 ? parts[1] : "";
        if (verb == "quit") { Application.Quit(); return; }
        if (verb == "show") return;
        if (verb == "frames") { EngineLoop.Frames(int.TryParse(arg, out int n) ? n : 1); return; }
        if (verb == "key")
        {
            if (Enum.TryParse(arg, true, out KeyCode k)) { EngineLoop.PressKey(k); EngineLoop.Frame(); }
            else output.WriteLine("no key " + arg);
            return;
        }
        if (verb == "type")
        {
            var field = Live(arg).Select(g => g.GetComponent<TMP_InputField>()).FirstOrDefault(f => f != null);
            if (field == null) { output.WriteLine("no input field " + arg); return; }
            field.text = parts.Length > 2 ? parts[2] : "";
            field.onEndEdit.Invoke(field.text);
        }
        else if (verb == "click")
        {
            var target = Pick(arg, Clickable);
            if (target == null) { output.WriteLine("nothing to click named " + arg); return; }
            var button = target.GetComponent<Button>();
            if (button != null && button.interactable) button.onClick.Invoke();
            else target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        }
        else if (verb == "hover") // the pointer leaves what it was over and enters the named object
        {
            var target = Pick(arg, g => true);
            if (target == null) { output.WriteLine("nothing to hover named " + arg); return; }
            if (hovered != null) foreach (var h in hovered.GetComponents<IPointerExitHandler>()) h.OnPointerExit(new PointerEventData(null));
            hovered = target;
            foreach (var h in target.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(new PointerEventData(null));
        }
        else { output.WriteLine("commands: click NAME[#N], hover NAME[#N], key KEYCODE, type NAME TEXT, show, frames N, quit"); return; }
        EngineLoop.Frame();
    }

    static string Name(GameObject g) => g.name.EndsWith("(Clone)") ? g.name.Substring(0, g.name.Length - 7) : g.name;

    /// <summary>The live objects of that name, or of that PARENT/NAME (e.g. Taiyuan/Armee1Token).</summary>
    static IEnumerable<GameObject> Live(string name) => EngineLoop.AllObjects.Where(g => g.activeInHierarchy
        && (g.name == name || Name(g) == name || g.transform.parent != null && g.transform.parent.name + "/" + Name(g) == name));

    /// <summary>The live object of that name that `fits`: the newest (drawn last, on top), or with NAME#N the Nth of them
    /// in the order `show` lists their texts (e.g. PrefabBtn#1, the roster bar's first entry).</summary>
    static GameObject Pick(string arg, Func<GameObject, bool> fits)
    {
        int at = arg.LastIndexOf('#');
        if (at > 0 && int.TryParse(arg.Substring(at + 1), out int n)) return Live(arg.Substring(0, at)).Where(fits).ElementAtOrDefault(n - 1);
        return Live(arg).LastOrDefault(fits);
    }

    static readonly FieldInfo listeners = typeof(UnityEngine.Events.UnityEventBase).GetField("listeners", BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>An interactable button something listens to, or an object that takes mouse clicks; not one the code hid by
    /// shrinking it (or what holds it) to scale 0, as it hides the map's operations and city zones.</summary>
    static bool Clickable(GameObject g)
    {
        for (var t = g.transform; t != null; t = t.parent) if (t.localScale.x == 0 || t.localScale.y == 0) return false; // shrunk to nothing: hidden
        var b = g.GetComponent<Button>();
        if (b != null && b.isActiveAndEnabled && b.interactable && ((System.Collections.IList)listeners.GetValue(b.onClick)).Count > 0) return true;
        return g.GetComponents<MonoBehaviour>().Any(m => m.isActiveAndEnabled && m.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null);
    }

    static readonly Regex tags = new Regex("<[^>]*>");
    // I18n.DisplayText's text for a key it lacks, shown as "~key"
    const string Missing = "Oups! Some text is missing here : tell the developers team about it ";

    /// <summary>The texts that changed (all of them for `show`), then what can be clicked when it changed.</summary>
    static void Screen(TextWriter output, bool all)
    {
        var texts = EngineLoop.AllObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>())
            .Where(c => c is TMP_Text || c is Text || c is TMP_InputField).ToList();
        foreach (var c in texts)
        {
            string text = tags.Replace(c is TMP_Text t ? t.text : c is TMP_InputField f ? f.text : ((Text)c).text, "").Replace(Missing, "~").Trim();
            bool changed = !shown.TryGetValue(c, out var before) || before != text;
            shown[c] = text;
            if (text != "" && (changed || all)) output.WriteLine("  [" + Name(c.gameObject) + "] " + text.Replace("\n", "\n    "));
        }
        var cam = Camera.main?.transform; // the view: where the scene's camera moved to
        if (cam != null && cam == camera && cam.position != cameraAt) output.WriteLine("  [Main Camera] " + cam.position);
        (camera, cameraAt) = (cam, cam != null ? cam.position : default);
        var clickables = EngineLoop.AllObjects.Where(g => g.activeInHierarchy && Clickable(g)).Select(Name).Distinct().OrderBy(n => n).ToList();
        if (all) // what is drawn besides texts: the pictures shown, the music sources, the screen's size
        {
            foreach (var i in EngineLoop.AllObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Image>()).Where(i => i != null && i.sprite != null))
                output.WriteLine(FormattableString.Invariant($"  [{Name(i.gameObject)}] image {i.sprite.name}, alpha {i.color.a:0.##}"));
            foreach (var a in EngineLoop.AllObjects.Select(g => g.GetComponent<AudioSource>()).Where(a => a != null))
                output.WriteLine(FormattableString.Invariant($"  [{Name(a.gameObject)}] music {a.clip?.name}, volume {a.volume:0.#}, {(a.isPlaying ? "playing" : "stopped")}"));
            output.WriteLine("  screen " + UnityEngine.Screen.width + " x " + UnityEngine.Screen.height);
            output.WriteLine("  clickable: " + string.Join(" ", clickables));
        }
        else
        {
            var diff = clickables.Except(lastClickables).Select(n => "+" + n).Concat(lastClickables.Except(clickables).Select(n => "-" + n)).ToList();
            if (diff.Count > 0) output.WriteLine("  clickable: " + string.Join(" ", diff));
        }
        lastClickables = clickables;
    }
}
