// Stand-in for the Unity engine: keys and time. Keys are held, released and pressed through Engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, R, W, Space, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> once = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>True only in the step in which the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>Each step is one physics step of scaled time; none passes while time is frozen.</summary>
        public static float deltaTime => timeScale > 0 ? Engine.step : 0;
    }
}
