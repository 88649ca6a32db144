// Stand-in for the Unity engine (not Unity's code): time, saved prefs, scenes, log and input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Seconds of this frame (or physics step), scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
    }

    public static class Application
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) { Host.pendingScene = index; }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Log.Add(message.ToString());
            Console.WriteLine(message);
        }
    }

    public static class Input
    {
        internal static float horizontal, vertical;

        /// <summary>The joystick's Horizontal and Vertical axes.</summary>
        public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0; }
    }
}
