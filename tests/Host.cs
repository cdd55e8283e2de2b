using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example host on fresh saved settings, with what the game prints captured.</summary>
static class Host
{
    /// <summary>
    /// Replaced on every Start; Console.Out is pointed at it, and the activity and sound calls
    /// print there.
    /// </summary>
    public static StringWriter Output = new StringWriter();

    public static void FreshPrefs()
    {
        // A new random file under the temp folder, so each test starts with nothing saved.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "bowling-tests", Guid.NewGuid() + ".txt");
    }

    public static void Start(params string[] args)
    {
        Output = new StringWriter();
        Console.SetOut(Output);
        Program.Start(args);
    }

    /// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
    public static string Run(params string[] commands)
    {
        // The length before the commands, so only what they printed is returned.
        int from = Output.GetStringBuilder().Length;
        foreach (string c in commands) Program.Execute(c);
        return Output.ToString().Substring(from);
    }

    public static string Show()
    {
        StringWriter w = new StringWriter();
        Program.Show(w);
        return w.ToString();
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// Throws if no object of that name is found.
    /// </summary>
    public static string Text(string name) { return Find(name).guiText.text; }

    public static T Field<T>(string objectName, Type type, string field)
    {
        Component c = Find(objectName).GetComponent(type);
        return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
    }

    /// <summary>The game's state (GameController.gameStatus); 1 is ready for a throw.</summary>
    public static int GameStatus { get { return Field<int>("GameController", typeof(GameController), "gameStatus"); } }

    /// <summary>Waits in game time until the game is ready for a throw, or the result is shown (10).</summary>
    public static void WaitForThrow()
    {
        // At most 600 frames of 20 ms; if neither state comes, it returns anyway and the test's
        // own asserts fail.
        for (int i = 0; i < 600 && GameStatus != 1 && GameStatus != 10; i++) Program.Execute("wait 20");
    }
}
