// The example host: builds the scene named on the command line (Menu when none is), then takes one
// command a line and runs the stand-in engine's frames for it. The README lists the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Printed for an empty or unknown command, and for a command whose words are missing or don't
    /// parse.
    /// </summary>
    const string Usage = "commands: wait SECONDS | click X Y | touch X Y | key Escape | speed V | cross NAME | set KEY VALUE | show | prefs";

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Menu");
        string line;
        // Quit is checked before each read, so no line is read after a script quits; end of input
        // also ends the loop.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException) { Console.WriteLine(Usage); }
        }
    }

    public static void Start(string scene)
    {
        Engine.levels = new[] { "Menu", "Garage" };
        Engine.build = Scenes.Build;
        // Cleared so that Start can run a scene again after an earlier one quit.
        Engine.quit = false;
        Engine.Open(scene);
    }

    /// <summary>Sets one command's input and runs the frames it takes: wait runs ten a second, set, show and prefs none, the others one (touch two: begun, then ended).</summary>
    public static void Run(string line)
    {
        // Dropping empty entries means repeated spaces add no words, and a blank line has no words
        // at all, so it falls to the usage.
        var w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        switch (w.Length == 0 ? "" : w[0])
        {
            case "wait":
                // Frames are 0.1 s each, so the frame count is seconds times ten, rounded half to
                // even. For example, wait 0.25 gives 2.5, which rounds to 2 frames, and zero or
                // negative seconds run no frames.
                for (int n = (int)Math.Round(Number(w[1]) * 10); n > 0 && !Engine.quit; n--) Engine.Frame();
                return;
            case "click":
                // The mouse stays at this point for later frames, while the click lasts only for
                // the frame at the end, which clears it.
                Input.mousePosition = Point(w);
                Engine.click = Point(w);
                break;
            case "touch":
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = Point(w) } };
                // The Began touch gets a frame of its own, and the Ended touch runs in the final
                // frame.
                Engine.Frame();
                Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = Point(w) } };
                break;
            case "key":
                Engine.key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
                break;
            case "speed":
                // Only z is set; outside PlayGame no bike is found, so this line throws.
                GameObject.Find("bike").rigidbody.velocity = new Vector3(0f, 0f, Number(w[1]));
                break;
            case "cross":
                GameObject.Find("finish").SendMessage("OnTriggerEnter", GameObject.Find(w[1]).GetComponent<Collider>());
                break;
            case "set":
                int i;
                // A value that parses as an int is stored as an int and anything else as a string.
                // Only the third word counts, and no frame runs.
                if (int.TryParse(w[2], out i)) PlayerPrefs.SetInt(w[1], i);
                else PlayerPrefs.SetString(w[1], w[2]);
                return;
            case "show":
                foreach (var d in Engine.draws) Console.WriteLine(d);
                // Components are printed only if their class overrides ToString below
                // UnityEngine.Object, so plain ones such as Transform and Collider are skipped.
                foreach (var c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components))
                    if (c.GetType().GetMethod("ToString").DeclaringType != typeof(UnityEngine.Object)) Console.WriteLine(c.ToString());
                return;
            case "prefs":
                foreach (var p in PlayerPrefs.stored) Console.WriteLine(p.Key + " = " + p.Value);
                return;
            default:
                Console.WriteLine(Usage);
                return;
        }
        Engine.Frame();
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same way on any machine.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static Vector2 Point(string[] w) { return new Vector2(Number(w[1]), Number(w[2])); }
}
