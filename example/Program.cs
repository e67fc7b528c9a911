// The start: it does the engine's part that scene files and the player would do. It builds each scene
// from the game's own classes, runs frames, and turns typed commands into button clicks, key presses,
// car moves and collisions, printing what a player would see after each command.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game through PlayerLoop: Run reads one command per line, Command applies it and steps
/// the frames, View prints the state, and Build fills each scene as it loads.
/// </summary>
public static class Program
{
    /// <summary>
    /// These are game seconds per frame before timeScale, and wait turns seconds into frames with
    /// this value, so "wait 1" runs ten frames.
    /// </summary>
    const float FrameSeconds = 0.1f;
    /// <summary>
    /// Matches level scene names such as Level1.2 or Level1.10; the load command accepts them, and
    /// Build gives only these scenes a car.
    /// </summary>
    const string Level = @"^Level\d+\.\d+$";
    /// <summary>Where the level's parking slot lies; moving the car onto it parks it exactly.</summary>
    static readonly Vector3 Slot = new Vector3(0, 0, 10);
    /// <summary>
    /// Build uses these offsets twice, for the markers under the car and for the corners under the
    /// slot, so each marker sits on its corner when the car is at Slot. With the car at (0,0,7),
    /// the first marker is at (-1,0,5) and its corner at (-1,0,8), 3 apart.
    /// </summary>
    static readonly Vector3[] Corners = { new Vector3(-1, 0, -2), new Vector3(1, 0, -2), new Vector3(-1, 0, 2), new Vector3(1, 0, 2) };

    public static void Main() { Run(Console.In, Console.Out); }

    public static void Run(TextReader input, TextWriter output)
    {
        // This must be set before the first frame, because that frame finds the pending main menu
        // and calls build.
        PlayerLoop.build = Build;
        Application.LoadLevel("main menu");
        // There are no objects yet, so this first frame only loads the main menu; Step's second
        // frame starts its behaviours, so the first view shows a started menu.
        Step();
        output.WriteLine(View() + Environment.NewLine);
        // The quit check comes before each read, so once a command quits, no later line is read.
        for (string line; !Application.isQuitting && (line = input.ReadLine()) != null;)
            output.WriteLine(Command(line.Trim()) + Environment.NewLine);
        if (Application.isQuitting)
            output.WriteLine("The game quits.");
    }

    /// <summary>One frame, and one more to start a scene that it loaded.</summary>
    static void Step()
    {
        // Frame returns true after it has swapped scenes; the extra frame runs Main and Start of
        // the new behaviours, so the view after a load shows a started scene.
        if (PlayerLoop.Frame(FrameSeconds))
            PlayerLoop.Frame(FrameSeconds);
    }

    static string Command(string line)
    {
        // Commands split on single spaces; move reads the last three words as coordinates and the
        // words between as the name, so a name may contain spaces.
        var words = line.Split(' ');
        var rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "click":
                // Only public methods with no parameters count. A result of 0 means no behaviour
                // on an active object has that method, and the command then returns without
                // running a frame.
                if (PlayerLoop.Send(rest, BindingFlags.Public) == 0)
                    return "No button runs " + rest;
                break;
            case "key":
                if (rest != "escape")
                    return "No key " + rest;
                // Input.GetKeyDown sees the key only in the frame stepped at the end of this
                // command.
                PlayerLoop.Press(KeyCode.Escape);
                break;
            case "wait":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                    return "Wait takes seconds";
                // The seconds round to a number of frames; this loop runs all but one of them, and
                // the Step after the switch runs the last. "wait 1" gives 10 frames, while "wait
                // 0.1" and "wait 0" each give one. The loop stops early if the game quits.
                for (var frames = (int)Math.Round(seconds / FrameSeconds); frames > 1 && !Application.isQuitting; frames--)
                    Step();
                break;
            case "move":
                // A word that does not parse becomes NaN, so the check below can reject it.
                var place = words.Skip(words.Length - 3).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : float.NaN).ToArray();
                var moved = GameObject.Find(string.Join(" ", words.Skip(1).Take(words.Length - 4)));
                // Fewer than five words leaves no name word between "move" and the three
                // coordinates.
                if (moved == null || words.Length < 5 || place.Any(float.IsNaN))
                    return "Move takes an object's name and X Y Z";
                // Setting the world position also moves the object's children, since their
                // positions are kept relative to it.
                moved.transform.position = new Vector3(place[0], place[1], place[2]);
                break;
            case "hit":
                var other = GameObject.Find(rest);
                if (other == null)
                    return "No object " + rest;
                // This reaches every active behaviour that has a one-parameter OnCollisionEnter,
                // private ones included.
                PlayerLoop.Send("OnCollisionEnter", PlayerLoop.Messages, new Collision { gameObject = other });
                break;
            case "touch":
                var trigger = GameObject.Find(rest)?.GetComponent<Collider>();
                if (trigger == null)
                    return "No trigger " + rest;
                // A single call, as for one frame spent inside the trigger; the named object needs
                // a Collider.
                PlayerLoop.Send("OnTriggerStay", PlayerLoop.Messages, trigger);
                break;
            case "load":
                if (!Regex.IsMatch(rest, "^(main menu|select car|help menu|World1|level complete)$") && !Regex.IsMatch(rest, Level))
                    return "No scene " + rest;
                // This only queues the load; the Step below runs the frame that ends in the swap,
                // then one more frame to start the new scene.
                Application.LoadLevel(rest);
                break;
            default:
                return "Commands: click METHOD, key escape, wait SECONDS, move NAME X Y Z, hit NAME, touch NAME, load SCENE";
        }
        // Each accepted command runs at least one frame, so its effects show in the returned view.
        Step();
        return View();
    }

    public static string View()
    {
        // Each line has the form "name: value", and the tests find lines by that prefix. The
        // labels line holds only the last frame's OnGUI, because Frame clears the labels just
        // before OnGUI.
        return string.Join(Environment.NewLine,
            "scene: " + Application.loadedLevelName,
            "timeScale: " + Time.timeScale,
            "audio paused: " + AudioListener.pause,
            "music playing: " + PlayerLoop.objects.Any(o => o.GetComponent<AudioSource>()?.isPlaying == true),
            "active: " + string.Join(", ", PlayerLoop.objects.Where(o => o.activeInHierarchy).Select(o => o.name)),
            "labels: " + string.Join(" | ", GUI.labels),
            "texts: " + string.Join(", ", PlayerLoop.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + ": " + t.text)),
            "prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }

    /// <summary>
    /// Main menu and select car get the same menu object, and levels get the car, slot and
    /// colliders. Help menu, World1 and level complete stay empty.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "main menu" || scene == "select car")
        {
            var menu = Make("menu", null, default);
            // Wire makes a child object for each public object field, so panels and buttons can be
            // switched on and off and appear by name in the view.
            Wire(menu.AddComponent<soundmute>());
            Wire(menu.AddComponent<PlayScript1>());
        }
        else if (Regex.IsMatch(scene, Level))
        {
            var car = Make("car", null, default);
            car.AddComponent<AudioSource>();
            Wire(car.AddComponent<collision>());
            Wire(car.AddComponent<Timer>());
            // This and the next two are added without Wire, so their public fields keep their
            // defaults.
            car.AddComponent<touching1>();
            car.AddComponent<CarControleScript>();
            car.AddComponent<WheelScript>();
            var slot = Make("slot", null, Slot);
            var markers = new[] { typeof(SecondTargetDistance), typeof(ThirdTargetDistance), typeof(FourthTargetDistance), typeof(ParkingZone) };
            for (var i = 0; i < markers.Length; i++)
            {
                // Each marker is a child of the car, named after its type, so it moves with the
                // car.
                var marker = Make(markers[i].Name, car, Corners[i]).AddComponent(markers[i]);
                // Each marker type has a public target field, which gets the corner at the same
                // offset under the slot; the corners are named corner1 to corner4.
                markers[i].GetField("target").SetValue(marker, Make("corner" + (i + 1), slot, Corners[i]).transform);
            }
            // The hit command names these two objects, Cube at x 5 and hit at x -5, and "touch
            // hit" finds the Collider of the second.
            Make("Cube", null, new Vector3(5, 0, 0)).AddComponent<Collider>();
            Make("hit", null, new Vector3(-5, 0, 0)).AddComponent<Collider>();
            Make("DestroyTimer", null, default).AddComponent<DestroyTimer>();
        }
    }

    /// <summary>
    /// The parent is set before localPosition, so the position is an offset from the parent; a null
    /// parent places it at the scene root. The GameObject constructor adds the object to the
    /// scene's list.
    /// </summary>
    static GameObject Make(string name, GameObject parent, Vector3 position)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = position;
        return made;
    }

    /// <summary>Fills the script's public fields as Unity's serializer would from a scene: each object is named after its field.</summary>
    static void Wire(MonoBehaviour script)
    {
        // Only public instance fields of these four types are filled, and any other field keeps
        // its default. A GameObject or Text field gets a new child of the script's object, so two
        // scripts with the same field name make two objects of that name.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Make(field.Name, script.gameObject, default));
            else if (field.FieldType == typeof(Text))
                field.SetValue(script, Make(field.Name, script.gameObject, default).AddComponent<Text>());
            else if (field.FieldType == typeof(GUIStyle))
                field.SetValue(script, new GUIStyle());
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip());
        }
    }
}
