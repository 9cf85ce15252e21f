// Stand-in for the Unity engine's player loop (not rebuilt): it holds the loaded scene's objects and runs
// one frame of 0.1 s of game time at a time, calling the scripts' messages by name as the engine does, with
// the frame's input, and hands the scenes that the scripts ask for to the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Draw
    {
        public string kind, text, texture, style;
        public Rect rect;

        public override string ToString()
        {
            return kind + " " + rect + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\"") + (texture == null ? "" : " texture " + texture) + (style == null ? "" : " style " + style);
        }
    }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The GUI calls of the last frame.</summary>
        public static readonly List<Draw> draws = new List<Draw>();
        /// <summary>The build settings: scene names by index.</summary>
        public static string[] levels = new string[0];
        /// <summary>Builds a scene's objects; set by the host.</summary>
        public static Action<string> build;
        public static bool quit;
        /// <summary>The frame's input: a key down, a mouse click (the mouse moves there and stays).</summary>
        public static KeyCode key;
        public static Vector2? click;

        static readonly List<KeyValuePair<IEnumerator, double>> routines = new List<KeyValuePair<IEnumerator, double>>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly HashSet<GUITexture> hovered = new HashSet<GUITexture>();
        static double ms;
        static bool fresh;
        static string loading;
        static int framesToLoad;

        public static void Print(string line) { Console.WriteLine(line); }

        /// <summary>Drops the scene and builds the named one; game time starts again at 0.</summary>
        public static void Open(string scene)
        {
            objects.Clear();
            routines.Clear();
            started.Clear();
            hovered.Clear();
            loading = null;
            ms = 0;
            fresh = true;
            Time.timeSinceLevelLoad = 0f;
            Print("scene: " + scene);
            build(scene);
        }

        internal static void Ask(string scene, int frames)
        {
            loading = scene;
            framesToLoad = frames;
        }

        public static void Frame()
        {
            if (!fresh) ms += 100 * Time.timeScale;
            fresh = false;
            Time.timeSinceLevelLoad = (float)(ms / 1000);
            draws.Clear();
            foreach (var b in Scripts()) if (started.Add(b)) Send(b, "Start");
            foreach (var t in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<GUITexture>()).Where(t => t != null).ToList())
            {
                bool over = t.HitTest(Input.mousePosition);
                if (over && hovered.Add(t)) t.gameObject.SendMessage("OnMouseEnter");
                if (over && click != null) t.gameObject.SendMessage("OnMouseUp");
                if (!over && hovered.Remove(t)) t.gameObject.SendMessage("OnMouseExit");
            }
            foreach (var b in Scripts()) Send(b, "Update");
            foreach (var r in routines.ToList())
                if (ms >= r.Value)
                {
                    routines.Remove(r);
                    Run(r.Key);
                }
            foreach (var b in Scripts()) Send(b, "OnGUI");
            key = KeyCode.None;
            click = null;
            Input.touches = new Touch[0];
            if (loading != null && framesToLoad-- == 0) Open(loading);
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        /// <summary>Calls a message by name when the script has it; an exception is printed and the frame goes on.</summary>
        public static void Send(MonoBehaviour b, string message, object value = null)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Print("exception in " + b.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        /// <summary>Runs a coroutine to its next yield; a WaitForSeconds resumes it when that much game time has passed.</summary>
        internal static void Run(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            var wait = routine.Current as WaitForSeconds;
            routines.Add(new KeyValuePair<IEnumerator, double>(routine, ms + (wait == null ? 0 : wait.seconds * 1000)));
        }

        internal static Vector2? Hit(Rect r)
        {
            var p = click;
            if (p == null || !r.Contains(p.Value)) return null;
            click = null;
            return p;
        }

        internal static void Record(string kind, Rect r, string text, Texture texture, GUIStyle style)
        {
            draws.Add(new Draw { kind = kind, rect = r, text = text, texture = texture == null ? null : texture.name, style = style == null ? null : style.name });
        }
    }
}
