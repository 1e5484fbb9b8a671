// Stand-in for the Unity engine (not the engine itself): time, input, saved preferences, the
// application and the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double clock;
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)clock;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { Space, LeftArrow, RightArrow, Mouse1, Mouse2 }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Host.pressed.Contains(key);
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) ? (int)value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object value) ? (float)value : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Quit only raises quitting in this stub; Unity also closes the running player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
