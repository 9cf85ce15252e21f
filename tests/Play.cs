using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static fields and PlayerPrefs, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes with its own commands, from empty PlayerPrefs, and reads what a user would see.</summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Screen.width = 1280;
        Screen.height = 720;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Input.mousePosition = new Vector3(0f, 0f, 0f);
        Menu_GUI.isAboutPress = Menu_GUI.isAbout = Menu_GUI.isQuit = false;
    }

    public void Dispose() { Console.SetOut(console); }

    protected string Output { get { return output.ToString(); } }

    protected static void Start(string scene, params string[] commands)
    {
        Program.Start(scene);
        Do(commands);
    }

    /// <summary>Builds the scene, then the screen turns 1920 x 1080 before its first frame.</summary>
    protected static void StartResized(string scene, params string[] commands)
    {
        Program.Start(scene);
        Screen.width = 1920;
        Screen.height = 1080;
        Do(commands);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Program.Run(c);
    }

    /// <summary>The last frame's draw of that style or texture, or null.</summary>
    protected static Draw Drawn(string name)
    {
        return Engine.draws.LastOrDefault(d => d.style == name || d.texture == name);
    }

    protected static void Tap(string name) { Click(Drawn(name).rect); }

    /// <summary>Clicks the GUITexture of the named object.</summary>
    protected static void Press(string name) { Click(Picture(name).pixelInset); }

    protected static GUITexture Picture(string name) { return GameObject.Find(name).GetComponent<GUITexture>(); }

    protected static void Click(Rect r) { Do(string.Format("click {0} {1}", (int)(r.x + r.width / 2), (int)(r.y + r.height / 2))); }

    protected static void Touch(Rect r) { Do(string.Format("touch {0} {1}", (int)(r.x + r.width / 2), (int)(r.y + r.height / 2))); }
}
