using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the stand-in engine afresh, with its own PlayerPrefs file, on the scenes of example/.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        Host.Reset();
        File.Delete(prefs);
        Host.prefsFile = prefs;
    }

    public void Dispose() => File.Delete(prefs);

    protected static void Load(int level, string set = "")
    {
        Scenes.Register(set);
        Application.LoadLevel(level);
        Host.Frame();
    }

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands) Assert.True(Program.Play(command), command);
    }

    protected static GameObject Find(string name) => Scenes.Find(name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static Vector3 PlayerAt => Find("Player").transform.position;
    protected static GameObject[] Active(string tag) => Host.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

    /// <summary>What the PlayerPrefs file holds for the key, read anew.</summary>
    protected static int Saved(string key)
    {
        Host.prefsFile = Host.prefsFile;
        return PlayerPrefs.GetInt(key, -1);
    }
}
