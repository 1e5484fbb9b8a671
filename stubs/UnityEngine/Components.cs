// Stand-in for the Unity engine (not the engine itself): the built-in components that the game's
// scripts use. They keep state and nothing more: no physics, drawing or sound output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    /// <summary>
    /// Keeps the state last played and its parameters; animation events are the host's to send.
    /// </summary>
    public class Animator : Behaviour
    {
        public string state;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out int value) ? value : 0;
    }

    /// <summary>
    /// Keeps velocity and body type; nothing moves it.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>
    /// The contact that the host reports, naming the other object.
    /// </summary>
    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing aloud: it records each clip that it plays with the volume it played at.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying;
        [NonSerialized] public List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();

        public void Play()
        {
            isPlaying = true;
            played.Add((clip, volume));
        }

        public void PlayOneShot(AudioClip oneShot) => played.Add((oneShot, volume));
    }
}
