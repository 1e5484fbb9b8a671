using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills scenes as the engine would from the game's scene files, which are not written: each object
/// with its components and the fields that the Inspector sets. The example and the tests use it.
/// </summary>
public static class Scenes
{
    public static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", params Type[] components)
    {
        var gameObject = new GameObject(name, components) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    public static GameObject Prefab(string name, string tag = "Untagged", params Type[] components)
    {
        var prefab = Host.Prefab(name, components);
        prefab.tag = tag;
        return prefab;
    }

    public static Transform Child(GameObject parent, string name, float x, float y = 0)
    {
        var child = new GameObject(name).transform;
        child.SetParent(parent.transform, false);
        child.localPosition = new Vector3(x, y, 0);
        return child;
    }

    /// <summary>
    /// Gives each GameObject field that is still empty an object of its own, active where asked.
    /// </summary>
    static T Panels<T>(T owner, Func<string, bool> active) where T : Component
    {
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(owner) == null))
        {
            var panel = new GameObject(field.Name);
            panel.SetActive(active(field.Name));
            field.SetValue(owner, panel);
        }
        return owner;
    }

    public static AudioManager Audio()
    {
        var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.soundSource = new GameObject("sound").AddComponent<AudioSource>();
        audio.musicSource = new GameObject("music").AddComponent<AudioSource>();
        audio.sounds = Enum.GetNames(typeof(AudioSound)).Select(n => new AudioClip { name = n }).ToArray();
        audio.musics = new[] { new AudioClip { name = "music" } };
        return audio;
    }

    public static Menu Menu() => Panels(new GameObject("Menu").AddComponent<Menu>(), n => n == "btn1" || n == "btn3" || n == "panelMenu");

    public static GameUI UI() => Panels(new GameObject("GameUI").AddComponent<GameUI>(), n => n == "PanelSelectType");

    public static SelectLvl SelectLevel() => Panels(new GameObject("SelectLvl").AddComponent<SelectLvl>(), n => n.StartsWith("khoa"));

    /// <summary>
    /// A level: an AudioManager, the level's GameUI and the hero.
    /// </summary>
    public static PlayerController Level(float x = 0)
    {
        Audio();
        return Hero(UI(), x);
    }

    /// <summary>
    /// The hero with its parts; its game-over and win panels are the GameUI's.
    /// </summary>
    public static PlayerController Hero(GameUI ui, float x = 0)
    {
        var hero = Make("hero", x, 0, "Player", typeof(Animator), typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(PlayerController));
        var player = hero.GetComponent<PlayerController>();
        Host.SetField(player, "Imghealth", Make("health", 0, 0, "health", typeof(Image)).GetComponent<Image>());
        player.txtShu = new GameObject("shuriken count", typeof(Text)).GetComponent<Text>();
        player.posShuriken = Child(hero, "posShuriken", 0.5f);
        player.objPower = Child(hero, "objPower", 1f).gameObject;
        player.poseff = Child(hero, "poseff", 1f);
        player.shuriken1 = Prefab("shuriken1", "shuriken", typeof(Rigidbody2D), typeof(Shurikencontroller1));
        player.shuriken2 = Prefab("shuriken2", "shuriken", typeof(Rigidbody2D), typeof(Shurikencontroller2));
        player.eff1 = Prefab("eff1", "powerattack", typeof(SpriteRenderer));
        player.eff2 = Prefab("eff2", "powerattack", typeof(SpriteRenderer));
        player.eff3 = Prefab("eff3", "powerattack", typeof(SpriteRenderer));
        player.bg = new GameObject("bg");
        player.gameover = ui.panelOver;
        player.wingame = ui.panelWin;
        return player;
    }

    /// <summary>
    /// An enemy, or an enemy's prefab, with its hit, slash and burst effects (each tagged with its
    /// field's name), watching the hero where it has a player field.
    /// </summary>
    public static T Enemy<T>(GameObject player, float x, float y = 0, string tag = "enemy", bool prefab = false) where T : MonoBehaviour
        => (T)Enemy(typeof(T), player, x, y, tag, prefab);

    public static MonoBehaviour Enemy(Type type, GameObject player, float x, float y = 0, string tag = "enemy", bool prefab = false)
    {
        var parts = new[] { typeof(Animator), typeof(Rigidbody2D), typeof(SpriteRenderer), type };
        var enemy = (MonoBehaviour)(prefab ? Prefab(type.Name, tag, parts) : Make(type.Name, x, y, tag, parts)).GetComponent(type);
        foreach (var effect in new[] { "effectvacham", "effectchem", "effectNo" }) Host.SetField(enemy, effect, Prefab(effect, effect));
        type.GetField("player")?.SetValue(enemy, player);
        return enemy;
    }
}
