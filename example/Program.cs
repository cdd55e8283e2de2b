// The example host: it does Unity's part for the game's scripts. It sets the screen, registers the
// three levels it builds in code, loads one, runs frames at 50 a second of real time and feeds the
// touches read from standard input, one command a line:
//   tap X Y | drag X1 Y1 [X Y ...] X2 Y2 MS | back | wait MS | show
// Coordinates are Unity's screen pixels, from the bottom left.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using com.unity3d.player;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Monotonic milliseconds since start; nextFrame is the time on this clock when the next frame
    /// is due.
    /// </summary>
    static readonly Stopwatch clock = Stopwatch.StartNew();
    static long nextFrame;
    static BowlingActivity activity;

    public static void Main(string[] args)
    {
        Start(args);
        Run(Console.In);
    }

    /// <summary>Arguments: WIDTHxHEIGHT (480x800 by default) and the level to load (0 by default).</summary>
    public static void Start(params string[] args)
    {
        // Set before the arguments are read, so a WIDTHxHEIGHT argument overrides it; an argument
        // that is neither that nor an integer throws from int.Parse.
        Screen.currentResolution = new Resolution { width = 480, height = 800 };
        int level = 0;
        foreach (string arg in args)
        {
            string[] size = arg.Split('x');
            if (size.Length == 2) Screen.currentResolution = new Resolution { width = int.Parse(size[0]), height = int.Parse(size[1]) };
            else level = int.Parse(arg);
        }
        activity = new BowlingActivity();
        // Set before any level loads, so level scripts that reach the activity through UnityPlayer
        // find it in place.
        UnityPlayer.currentActivity = new AndroidJavaObject(activity);
        Engine.RegisterLevel(0, Levels.MainMenu);
        Engine.RegisterLevel(1, Levels.Game);
        Engine.RegisterLevel(2, Levels.ScoreScene);
        Engine.LoadLevel(level);
    }

    /// <summary>True once the activity is finished: the run ends.</summary>
    public static bool Finished { get { return activity.quitFlag; } }

    public static void Run(TextReader input)
    {
        string line;
        while (!Finished && (line = input.ReadLine()) != null) Execute(line);
    }

    public static void Execute(string line)
    {
        // A null separator splits on any whitespace and drops empty words, so extra spaces are
        // harmless and a blank line does nothing.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        float[] n = new float[w.Length - 1];
        // Invariant culture, so "1.5" parses the same on every machine; one word that is not a
        // number rejects the whole line.
        for (int i = 1; i < w.Length; i++)
            if (!float.TryParse(w[i], CultureInfo.InvariantCulture, out n[i - 1])) { Console.WriteLine("unknown command: " + line); return; }
        // Drag needs at least two points and the time; a stray odd coordinate before MS is
        // ignored, because Drag rounds the point count down.
        int need = w[0] == "tap" ? 2 : w[0] == "drag" ? 5 : w[0] == "wait" ? 1 : 0;
        if (n.Length < need) { Console.WriteLine("too few numbers: " + line); return; }
        switch (w[0])
        {
            case "tap":
                // A tap is two frames at one point, Began and then Ended.
                Frame(new Touch(new Vector2(n[0], n[1]), TouchPhase.Began));
                Frame(new Touch(new Vector2(n[0], n[1]), TouchPhase.Ended));
                break;
            case "drag": Drag(n); break;
            case "back": Frame(KeyCode.Escape); break;
            // Runs ceil(MS / 20) frames: wait 30 and wait 40 both run two, wait 0 runs none; it
            // stops early once the activity finishes.
            case "wait": for (int i = 0; i < n[0] / 20 && !Finished; i++) Frame(); break;
            case "show": Show(Console.Out); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>A touch that begins at the first point, moves along the points over the last number of milliseconds, and ends at the last point.</summary>
    static void Drag(float[] n)
    {
        // Example: "drag 240 220 330 470 240 720 200" gives 3 points and 10 frames; any MS under
        // 40 still gives one frame.
        int points = (n.Length - 1) / 2, frames = Math.Max(1, (int)(n[n.Length - 1] / 20));
        Frame(new Touch(new Vector2(n[0], n[1]), TouchPhase.Began));
        for (int f = 1; f <= frames; f++)
        {
            // along goes from 0 to points - 1 over the frames; i is clamped so the last frame
            // takes t = 1 on the last segment instead of indexing past the end. With 3 points and
            // 10 frames, f = 5 gives along 1.0 and lands on the second point.
            float along = (float)f / frames * (points - 1);
            int i = Math.Min((int)along, points - 2);
            float t = along - i;
            Vector2 p = new Vector2(n[2 * i] + (n[2 * i + 2] - n[2 * i]) * t, n[2 * i + 1] + (n[2 * i + 3] - n[2 * i + 1]) * t);
            // Counting the Began frame, a drag takes frames + 1 frames, and only the last one ends
            // it.
            Frame(new Touch(p, f == frames ? TouchPhase.Ended : TouchPhase.Moved));
        }
    }

    static void Frame(params Touch[] touches) { Frame(touches, KeyCode.None); }
    static void Frame(KeyCode key) { Frame(new Touch[0], key); }

    static void Frame(Touch[] touches, KeyCode key)
    {
        // Once finished, no frame runs, so commands after the quit do nothing.
        if (Finished) return;
        long now = clock.ElapsedMilliseconds;
        // Paces 50 frames a second; if more than 100 ms behind (a slow frame or a long show), the
        // schedule restarts from now instead of running catch-up frames without sleeping.
        if (nextFrame > now) Thread.Sleep((int)(nextFrame - now));
        else if (now - nextFrame > 100) nextFrame = now;
        nextFrame += 20;
        // Input lasts exactly one frame; it is cleared afterwards so the next frame sees no touch
        // or key.
        Input.SetFrame(touches, key);
        Engine.Frame();
        Input.SetFrame(new Touch[0], KeyCode.None);
    }

    /// <summary>Prints the screen: each active GUI element and 3D object, where it stands on screen and what it shows.</summary>
    public static void Show(TextWriter o)
    {
        Resolution r = Screen.currentResolution;
        o.WriteLine("level {0}, screen {1}x{2}", Engine.loadedLevel, r.width, r.height);
        Camera cam = Camera.main;
        foreach (GameObject g in Engine.Objects)
        {
            if (!g.active) continue;
            if (g.guiTexture != null)
            {
                Rect s = g.guiTexture.screenRect;
                o.WriteLine("  {0} at ({1:0}, {2:0}) {3:0}x{4:0}: {5}", g.name, s.x, s.y, s.width, s.height, Name(g.guiTexture.texture));
            }
            else if (g.guiText != null)
            {
                Vector3 p = g.transform.position;
                // GUIText positions are fractions of the screen: x 0.5 on a 480 wide screen prints
                // 240.
                o.WriteLine("  {0} at ({1:0}, {2:0}): \"{3}\"", g.name, p.x * r.width, p.y * r.height, g.guiText.text.Replace("\n", "\\n"));
            }
            else if (g.renderer != null && cam != null)
            {
                Vector3 p = cam.WorldToScreenPoint(g.transform.position);
                // z is the depth in front of the camera; points at or behind it are skipped.
                if (p.z > 0) o.WriteLine("  {0} (3D) at ({1:0}, {2:0}): {3}", g.name, p.x, p.y, Name(g.renderer.material.mainTexture));
            }
        }
    }

    /// <summary>
    /// An object without a texture prints "-".
    /// </summary>
    static string Name(UnityEngine.Object asset) { return asset == null ? "-" : asset.name; }
}
