// The example's scenes, built in code as the editor would hold them: only the objects the scripts need,
// with their inspector fields set, and blank placeholder textures, clips and materials.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Engine.Open calls this after clearing the old scene, and every GameObject made below joins
    /// Engine.objects in its constructor. An unknown name only logs, which leaves the scene empty.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Menu": Menu(); break;
            case "Garage": Garage(); break;
            case "Loading": Loading(); break;
            case "PlayGame": PlayGame(); break;
            default: Debug.Log("no scene " + scene); break;
        }
    }

    static void Menu()
    {
        // The five buttons are children of menu, so deactivating menu removes all of them from
        // GameObject.Find and from the frame's hit tests.
        var menu = new GameObject("menu");
        var gui = Add<Menu_GUI>(new GameObject("Menu_GUI"));
        gui.menu = menu;
        gui.bg = Picture("background", 0, 0, Screen.width, Screen.height);
        // Buttons sit 250 apart along y 620 and are 200 by 80 each: Play starts at x 40 and Quit
        // ends at 1240, inside the 1280-wide screen.
        Button(menu, "Play", Btn.Next_half, 40);
        Button(menu, "Replay", Btn.Replay, 290);
        Button(menu, "Mainmenu", Btn.Mainmenu, 540);
        Button(menu, "Settings", Btn.Setting, 790);
        Button(menu, "Quit", Btn.Quit, 1040);
    }

    static void Button(GameObject window, string name, Btn type, float x)
    {
        var t = Picture(name, x, 620, 200, 80);
        t.gameObject.transform.parent = window.transform;
        t.gameObject.AddComponent<AudioSource>();
        var b = Add<levelcompleted>(t.gameObject);
        b.BtnType = type;
        b.level_guitexture = t;
        // Index 0 holds the normal texture and index 1 the pressed one; the picture starts on
        // index 0.
        b.level_tex2d = Textures(name + " normal", name + " pressed");
        b.window = window;
        t.texture = b.level_tex2d[0];
    }

    static void Garage()
    {
        var gui = Add<Gardge_GUI>(new GameObject("Gardge_GUI"));
        gui.body = Part("body");
        gui.wheel = new[] { Part("front wheel"), Part("back wheel") };
        // Bodies take indexes 0 to 3 and wheels 4 to 7, so body index 1 is "blue" and wheel index
        // 6 is "yellow wheel".
        gui.colors = new[] { "red", "blue", "yellow", "white", "red wheel", "blue wheel", "yellow wheel", "black wheel" }.Select(n => new Material { name = n }).ToArray();
    }

    static GameObject Part(string name)
    {
        var part = new GameObject(name);
        part.AddComponent<Renderer>();
        return part;
    }

    static void Loading()
    {
        var loading = new GameObject("Loading");
        Add<LoadingLevel>(loading).txt = loading.AddComponent<GUIText>();
        var match = Add<matchwith>(loading);
        match.playerflages_guitexture = Picture("player flag", 140, 200, 300, 200);
        match.oppontflages_guitexture = Picture("opponent flag", 840, 200, 300, 200);
        // The stage is centred: 440 plus half of 400 is 640, the middle of the 1280-wide screen.
        match.match_status_gui = Picture("stage", 440, 450, 400, 120);
        // Order matters here: texture n is named "flag n", and the stages run group 1, group 2,
        // semifinal, final.
        match.flages_texture2d = Textures("flag 0", "flag 1", "flag 2", "flag 3");
        match.match_status = Textures("group 1", "group 2", "semifinal", "final");
    }

    static void PlayGame()
    {
        var hud = new GameObject("HUD");
        Add<LapTimer>(hud);
        Add<CountDown_GUI>(hud);
        var gui = Add<GUI_Script>(hud);
        gui.bike = new GameObject("bike");
        gui.bike.AddComponent<Rigidbody>();
        // Each public UILabel field gets a label on an object named after that field, so show
        // prints each label under its field's name.
        foreach (var f in typeof(GUI_Script).GetFields().Where(f => f.FieldType == typeof(UILabel)))
            f.SetValue(gui, new GameObject(f.Name).AddComponent<UILabel>());
        gui.panel = new GameObject("panel").AddComponent<UIPanel>();
        // The four named racers are tagged with their names; Rival stands for an AI-tagged racer.
        foreach (var name in new[] { "John", "Smith", "TomGrooser", "Peter", "Rival" })
        {
            var racer = new GameObject(name) { tag = name == "Rival" ? "AI" : name };
            racer.AddComponent<Rigidbody>();
            racer.AddComponent<Collider>();
        }
        // The Player-tagged collider sits on a child of the bike, so it goes inactive whenever the
        // bike does.
        var player = new GameObject("collider") { tag = "Player" };
        player.AddComponent<Collider>();
        player.transform.parent = gui.bike.transform;
        var finish = new GameObject("finish");
        finish.AddComponent<Collider>();
        // The cross command sends OnTriggerEnter to every script on this object, so all three
        // scripts receive it.
        Add<FinishLineB>(finish);
        Add<LevelFinish>(finish);
        Add<Finish_Script>(finish);
        var jump = Picture("jump", 1100, 540, 140, 140);
        jump.texture = new Texture2D { name = "jump" };
        var button = Add<Jump_Button>(jump.gameObject);
        button.player = gui.bike;
        button.jumpForce = 8f;
    }

    /// <summary>Adds a script as the inspector holds it: each texture, clip and style left empty gets a blank one named after its field.</summary>
    static T Add<T>(GameObject go) where T : Component, new()
    {
        var script = go.AddComponent<T>();
        // Only public instance fields that are still null after AddComponent get filled, so any
        // value the script sets for itself is kept.
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
        {
            // GUIStyle is not a UnityEngine.Object, so it is made separately; a field of any
            // Texture type is made through its parameterless constructor.
            if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
            else if (typeof(Texture).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(AudioClip))
            {
                var blank = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
                // The field's name becomes the object's name, and that name is what recorded draws
                // and PlayOneShot print.
                blank.name = f.Name;
                f.SetValue(script, blank);
            }
        }
        return script;
    }

    static GUITexture Picture(string name, float x, float y, float width, float height)
    {
        var picture = new GameObject(name).AddComponent<GUITexture>();
        // pixelInset uses the same top-left system as mouse and touch points, so HitTest can
        // compare them directly.
        picture.pixelInset = new Rect(x, y, width, height);
        return picture;
    }

    static Texture2D[] Textures(params string[] names)
    {
        return names.Select(n => new Texture2D { name = n }).ToArray();
    }
}
