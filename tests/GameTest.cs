using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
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
    /// A boss at x 5 with a health bar, a shaking camera, a marker for each Transform field (at x
    /// 0, 1, 2 … under the boss) and a prefab for each GameObject field, tagged with the field's
    /// name and carrying the script that its shot, effect or helper runs.
    /// </summary>
    protected static T Boss<T>(PlayerController hero) where T : MonoBehaviour => (T)Boss(typeof(T), hero);

    protected static MonoBehaviour Boss(Type type, PlayerController hero)
    {
        Scenes.Make("camera", 0, 0, "MainCamera", typeof(EZCameraShake.CameraShaker));
        var boss = (MonoBehaviour)Scenes.Make(type.Name, 5, 0, "boss", typeof(Animator), typeof(Rigidbody2D), typeof(SpriteRenderer), type).GetComponent(type);
        var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        int x = 0;
        foreach (var field in fields.Where(f => f.GetValue(boss) == null))
        {
            string name = field.Name;
            if (field.FieldType == typeof(Image)) field.SetValue(boss, Scenes.Make("health bar", 0, 0, "bar", typeof(Image)).GetComponent<Image>());
            else if (field.FieldType == typeof(Transform)) field.SetValue(boss, Scenes.Make(name, x++, -3).transform);
            else if (name == "tribe") field.SetValue(boss, Scenes.Enemy<Tribe>(hero.gameObject, 0, 0, name, prefab: true).gameObject);
            else if (name == "runEneny") field.SetValue(boss, Scenes.Enemy<Run>(hero.gameObject, 0, 0, name, prefab: true).gameObject);
            else if (name == "bigEneny") field.SetValue(boss, Scenes.Enemy<Big>(hero.gameObject, 0, 0, name, prefab: true).gameObject);
            else if (field.FieldType == typeof(GameObject) && name != "player")
            {
                Type part = name == "effect1" ? typeof(BulletEffect1Boss3) : name.StartsWith("effect2") ? typeof(BulletEffect2Boss3)
                    : name == "effect50" ? typeof(Effect50Boss3) : name == "effectskill3" ? typeof(Bullet3) : name == "bullet" ? typeof(Bullet4) : null;
                field.SetValue(boss, Scenes.Prefab(name, name, part == null ? new Type[0] : new[] { part }));
            }
        }
        return boss;
    }

    /// <summary>
    /// A shot that has just appeared flies along the line to where the hero stood, covering that
    /// distance times its shooter's speed each second.
    /// </summary>
    protected static void FliesAtTheHero(GameObject shot, PlayerController hero, float speed)
    {
        Vector3 from = shot.transform.position;
        Vector3 offset = hero.transform.position - from;
        Host.Frame();
        hero.transform.position += new Vector3(0, 4, 0);
        Host.Run(0.5f);
        Assert.True(Vector3.Distance(from + offset * speed * (31 / 60f), shot.transform.position) < 0.01f);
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
