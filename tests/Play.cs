using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example host on empty PlayerPrefs and runs its typed commands, keeping what they print.</summary>
public abstract class Play : IDisposable
{
    string prefs = NewPrefsFile();
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();
    protected bool Running = true;

    protected Play()
    {
        PlayerPrefs.FilePath = prefs;
        enablesound.ismute = false;
        Console.SetOut(Output);
        Host.Boot();
    }

    static string NewPrefsFile() => Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    /// <summary>A new run of the program: PlayerPrefs are read again from (a copy of) their file.</summary>
    protected void Restart()
    {
        string copy = NewPrefsFile();
        File.Copy(prefs, copy);
        File.Delete(prefs);
        PlayerPrefs.FilePath = prefs = copy;
        Host.Boot();
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
            Running = Host.Execute(command, Output);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static bool Shown(string name) => Find(name) != null;

    protected static string TextOf(string name) => Find(name).GetComponent<Text>()?.text ?? Find(name).GetComponent<TextMesh>().text;

    protected static int Coins => PlayerPrefs.GetInt("Currency");

    /// <summary>From the start to level n of the level select, with that level open and those coins.</summary>
    protected void Level(int n, int coins, int open = 0)
    {
        PlayerPrefs.SetInt("HasPlayed", 1);
        PlayerPrefs.SetInt("openlevel", Math.Max(n, open));
        Run("wait 2.1");
        PlayerPrefs.SetInt("Currency", coins);
        Run("press level" + n, "wait 1.1");
    }

    /// <summary>Drags across the word's letters, holds, lifts.</summary>
    protected void Drag(string word)
    {
        foreach (char letter in word)
            Run("enter " + letter);
        Run("wait 1", "release", "wait 0.5");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
