/*
 * Drives a scene from standard input. It registers the scenes, loads the one named by the first
 * argument (0 if none), runs one frame so that Start methods run, and prints a snapshot. Each
 * non-blank line then becomes a command that taps, presses, clicks, sends a contact, makes a shot
 * or waits, and most commands run one more frame. Show then prints the prefs, texts, power bar,
 * player, visible panels and time scale. The list seen carries the scene's objects from one
 * snapshot to the next, so that Show can report what was made or removed between them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads scene 0 (or the scene given), then reads one command a line from standard input and prints what the
/// scene shows after it.
/// </summary>
public static class Program
{
    /// <summary>
    /// Show looks each name up with GameObject.Find, which only returns objects active in the
    /// hierarchy, so the shown list names exactly the panels that are visible.
    /// </summary>
    static readonly string[] Panels = { "Retry Panel", "Retry Button", "HighScorePanel", "GravityUp", "GravityDown", "Lock", "Change", "Select", "2", "PortalBtn", "PortalBtnON" };

    public static void Main(string[] args)
    {
        Scenes.Register();
        Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 0);
        // One frame runs Start on the scene's scripts before the first snapshot is printed.
        Engine.Frame();
        // Taken before the first Show, so that snapshot compares the scene with itself and reports
        // nothing made or removed.
        List<GameObject> seen = Engine.Scene.ToList();
        Console.WriteLine("scene " + Application.loadedLevel + " loaded. Commands: tap [x y] | press GravitySwitch|Boost|Drop | click NAME | hit NAME[, OTHER] | enter NAME[, OTHER] | shot | wait SECONDS");
        Show(seen);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            try
            {
                Command(line.Trim());
            }
            catch (FormatException)
            {
                Console.WriteLine("not a number in: " + line.Trim());
            }
            Show(seen);
            // The list is refreshed after printing, so the next snapshot reports only what changed
            // since this one.
            seen = Engine.Scene.ToList();
        }
    }

    static void Command(string line)
    {
        // For "tap 100 200", verb is "tap", rest is "100 200" and numbers is ["100", "200"].
        string verb = line.Split(' ')[0];
        string rest = line.Substring(verb.Length).Trim();
        string[] numbers = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (verb)
        {
            case "tap":
                // Exactly two numbers are needed: with none, one or three, the tap lands at the
                // centre of the screen.
                Input.Tap(numbers.Length == 2 ? Number(numbers[0]) : Screen.width / 2f, numbers.Length == 2 ? Number(numbers[1]) : Screen.height / 2f);
                break;
            case "press":
                Input.Press(rest);
                break;
            case "click":
                Click(rest);
                break;
            case "hit":
            case "enter":
                // "hit Saw, Player" gives ["Saw", "Player"]; with one name, the second object is
                // the player of either scene.
                string[] names = rest.Split(',').Select(name => name.Trim()).ToArray();
                Touch(verb == "hit", GameObject.Find(names[0]), names.Length > 1 ? GameObject.Find(names[1]) : Player());
                break;
            case "shot":
                Scenes.Shot();
                break;
            case "wait":
                // Run already steps frames (wait 1 gives 60 frames), so this returns without the
                // extra frame below.
                Engine.Run(Number(rest));
                return;
            default:
                Console.WriteLine("unknown command: " + verb);
                return;
        }
        // A frame lets the scripts react to the input before the snapshot; the input is cleared
        // again at that frame's end.
        Engine.Frame();
    }

    /// <summary>
    /// An enabled Button's handlers, else the object's OnMouseDown.
    /// </summary>
    static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        // A disabled Button counts as no button, so the object receives OnMouseDown instead.
        Button button = target == null ? null : target.GetComponent<Button>();
        if (target == null)
        {
            Console.WriteLine("nothing shown named " + name);
        }
        else if (button != null && button.enabled)
        {
            button.onClick.Invoke();
        }
        else
        {
            target.SendMessage("OnMouseDown", null);
        }
    }

    /// <summary>
    /// Both objects told of the contact, each with the other, by collision or trigger; 2D where the first has a
    /// Collider2D. A switched-off collider makes no contact.
    /// </summary>
    public static void Touch(bool collision, GameObject first, GameObject second)
    {
        // Find gives null for a missing or inactive object, so hiding an object also blocks
        // contacts with it.
        if (first == null || second == null)
        {
            Console.WriteLine("no contact: one of the two is not shown");
            return;
        }
        if (Off(first) || Off(second))
        {
            Console.WriteLine("no contact: a collider is off");
            return;
        }
        // Only the first object decides between 2D and 3D. For example, collision with a
        // Collider2D on the first sends OnCollisionEnter2D to both objects.
        bool flat = first.GetComponent<Collider2D>() != null;
        string message = (collision ? "OnCollisionEnter" : "OnTriggerEnter") + (flat ? "2D" : "");
        first.SendMessage(message, Contact(collision, flat, second));
        second.SendMessage(message, Contact(collision, flat, first));
    }

    static bool Off(GameObject go)
    {
        Collider collider = go.GetComponent<Collider>();
        Collider2D flat = go.GetComponent<Collider2D>();
        // An object without any collider counts as switched on.
        return (collider != null && !collider.enabled) || (flat != null && !flat.enabled);
    }

    static object Contact(bool collision, bool flat, GameObject other)
    {
        if (collision)
        {
            return flat ? new Collision2D(other) : (object)new Collision(other);
        }
        // For a 2D trigger, the other object's Collider2D is passed, or null if it has none.
        return flat ? other.GetComponent<Collider2D>() : (object)other.GetComponent<Collider>();
    }

    static GameObject Player()
    {
        // Scene 0's player is named "Player"; scene 1 has a "Ball" instead.
        return GameObject.Find("Player") ?? GameObject.Find("Ball");
    }

    static float Number(string text)
    {
        // Invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static string Texture(MeshRenderer look)
    {
        return look.material.mainTexture == null ? "none" : look.material.mainTexture.name;
    }

    static void Show(List<GameObject> before)
    {
        Console.WriteLine("  prefs: " + string.Join(", ", PlayerPrefs.Entries.Select(entry => entry.Key + "=" + entry.Value)));
        foreach (GameObject go in Engine.Scene.Where(go => go.activeInHierarchy && go.GetComponent<Text>() != null))
        {
            Console.WriteLine("  text " + go.name + ": \"" + go.GetComponent<Text>().text + "\"");
        }
        GameObject bar = GameObject.Find("Power Bar");
        if (bar != null)
        {
            // Children "1" to "6" are checked by activeSelf, so a segment counts as shown even
            // while the bar itself is hidden. With 1 and 2 active, this prints "1 2".
            string[] segments = Enumerable.Range(1, 6).Select(i => i.ToString()).Where(i => bar.transform.FindChild(i).gameObject.activeSelf).ToArray();
            Console.WriteLine("  power bar: fill " + bar.GetComponent<Image>().fillAmount.ToString("F2", CultureInfo.InvariantCulture) + ", segments shown: " + (segments.Length == 0 ? "none" : string.Join(" ", segments)));
        }
        GameObject player = Player();
        if (player == null)
        {
            // The label is chosen by the loaded level, since neither name can be found.
            Console.WriteLine("  " + (Application.loadedLevel == 0 ? "player" : "ball") + ": gone");
        }
        else
        {
            Rigidbody body = player.GetComponent<Rigidbody>();
            MeshRenderer look = player.GetComponent<MeshRenderer>();
            Console.WriteLine("  " + player.name + ": position " + player.transform.position
                + (body == null ? "" : ", velocity " + body.velocity)
                + (look == null ? "" : ", texture " + Texture(look) + (look.enabled ? "" : ", unseen")));
        }
        GameObject shot = GameObject.Find("Shot");
        if (shot != null)
        {
            Console.WriteLine("  Shot: texture " + Texture(shot.GetComponent<MeshRenderer>()));
        }
        Console.WriteLine("  time scale " + Time.timeScale.ToString("F2", CultureInfo.InvariantCulture) + "; shown: "
            + string.Join(", ", Panels.Where(name => GameObject.Find(name) != null)));
        List<GameObject> made = Engine.Scene.Except(before).ToList();
        List<GameObject> removed = before.Except(Engine.Scene).ToList();
        // A scene reload removes every earlier object. This case reports the rebuild instead of
        // listing every new object; the guard keeps an empty earlier list from counting as a
        // rebuild.
        if (before.Count > 0 && removed.Count == before.Count)
        {
            Console.WriteLine("  scene built anew: " + Engine.Scene.Count + " objects");
        }
        else if (made.Count > 0)
        {
            Console.WriteLine("  made: " + string.Join(", ", made.Select(go => go.name)));
        }
        // Removed objects are listed only for a partial removal, because a full one is already
        // reported as a rebuild.
        if (removed.Count > 0 && removed.Count < before.Count)
        {
            Console.WriteLine("  removed: " + string.Join(", ", removed.Select(go => go.name)));
        }
    }
}
