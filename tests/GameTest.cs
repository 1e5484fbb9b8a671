using System;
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
