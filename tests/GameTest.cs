using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one world per process, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in an empty scene with time running, no saved progress and no key held.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        SceneManager.LoadScene("Test");
        Time.timeScale = 1;
        PlayerPrefs.DeleteAll();
        Host.keys.Clear();
    }

    /// <summary>
    /// Every object with the tag that runs in the coming seconds, frame by frame.
    /// </summary>
    protected static List<GameObject> Seen(string tag, float seconds)
    {
        var seen = new List<GameObject>();
        for (int i = (int)(seconds / Host.step); i > 0; i--)
        {
            Host.Frame();
            seen.AddRange(GameObject.FindGameObjectsWithTag(tag).Except(seen));
        }
        return seen;
    }

    /// <summary>
    /// An attack or hazard with the tag, where it can touch what is at x.
    /// </summary>
    protected static GameObject Hit(string tag, float x = 0) => Scenes.Make(tag, x, 0, tag, typeof(SpriteRenderer));

    /// <summary>
    /// What the action prints on the console, where the ad stand-in reports its requests.
    /// </summary>
    protected static string Console(Action action)
    {
        var output = new StringWriter();
        TextWriter previous = System.Console.Out;
        System.Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(previous);
        }
        return output.ToString();
    }
}
