/*
 * Drives the game from text commands: Main hands each line read from standard input to Run until
 * "quit", end of input or Engine.quit is set. Start resets the engine and loads scene 0, which
 * Scenes.Build creates. Each command that acts on the game advances it with Engine.Step, so its
 * effects are processed in a frame. Find turns names into active objects, and show prints the live
 * hierarchy through Show and Describe.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does the engine's part: starts at scene 0, runs frames and reads the player's commands.
public static class Player
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line != "quit") Run(line);
    }

    public static void Start()
    {
        // Invariant culture lets float.TryParse read "3.1" and makes printed vectors and colours
        // use a dot on any locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.objects.Clear();
        Engine.setup = Scenes.Build;
        SceneManager.LoadScene(0);
        // LoadScene only sets Engine.next; this Step builds scene 0 and steps again, so its
        // behaviours get Awake and Start.
        Engine.Step();
    }

    public static void Run(string line)
    {
        // Splitting at the first space keeps names whole: "press Level 4" gives command "press"
        // and argument "Level 4".
        var words = line.Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait" when float.TryParse(arg, out var seconds):
                // Time runs in rounded 0.02 s frames, so "wait 3.1" gives 155 of them; a value
                // that does not parse fails the guard and falls to the default case.
                for (int i = (int)Math.Round(seconds / Engine.step); i > 0; i--) Engine.Step();
                break;
            case "key" when arg == "Return" || arg == "Escape":
                // Step clears the key after Update, so behaviours see it for one frame only.
                Engine.key = Enum.Parse<KeyCode>(arg);
                Engine.Step();
                break;
            case "press":
                var button = Find(arg, o => o.GetComponent<Button>() != null)?.GetComponent<Button>();
                if (button == null) break;
                if (!button.enabled)
                {
                    Console.WriteLine(arg + " is disabled");
                    break;
                }
                button.onClick();
                Engine.Step();
                break;
            case "click":
                var clicked = Find(arg, o => true);
                if (clicked == null) break;
                clicked.SendMessage("OnMouseDown", null);
                Engine.Step();
                break;
            case "show":
                Console.WriteLine("scene " + Engine.scene);
                var shown = arg == "" ? Engine.objects.Where(o => o.transform.parent == null && o.activeSelf).ToList() : new[] { Find(arg, o => true) }.Where(o => o != null).ToList();
                foreach (var o in shown) Show(o, 0);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static GameObject Find(string name, Func<GameObject, bool> kind)
    {
        var named = Engine.objects.Where(o => o.name == name && kind(o)).ToList();
        var active = named.FirstOrDefault(o => o.activeInHierarchy);
        if (active == null) Console.WriteLine(named.Count == 0 ? "no " + name : name + " is not active");
        return active;
    }

    static void Show(GameObject o, int depth)
    {
        Console.WriteLine(new string(' ', 2 * depth) + o.name + " " + o.transform.position + string.Concat(o.GetComponents<Component>().Select(Describe)));
        o.SendMessage("OnDrawGizmos", null);
        for (int i = 0; i < o.transform.childCount; i++)
        {
            var child = o.transform.GetChild(i).gameObject;
            if (child.activeSelf) Show(child, depth + 1);
        }
    }

    /// <summary>
    /// RectTransform must come before Transform, which it derives from, because the first matching
    /// case wins.
    /// </summary>
    static string Describe(Component c) => c switch
    {
        Text t => $" text \"{t.text}\" {t.color}",
        TextMeshProUGUI t => $" text \"{t.text}\"",
        Image i => $" image {i.color} {i.sprite?.name} fill {i.fillAmount:F2}",
        Button b => b.enabled ? "" : " disabled",
        Renderer r => $" texture {r.material.mainTexture?.name} {r.material.color} offset {r.material.mainTextureOffset}",
        AudioSource a => a.plays > 0 ? $" played {a.plays}" : "",
        RectTransform r => $" anchored {r.anchoredPosition} size {r.sizeDelta}",
        Transform t => t.localScale == Vector3.one ? "" : $" scale {t.localScale}",
        _ => ""
    };
}
