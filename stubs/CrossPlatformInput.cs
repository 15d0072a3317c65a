/*
 * Stand-in for the cross-platform input of the engine's standard assets: on-screen sticks and
 * buttons set axes and button presses; a press shows as GetButtonDown during the next frame.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, long> pressed = new Dictionary<string, long>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static bool GetButtonDown(string name) => pressed.TryGetValue(name, out long f) && f == Engine.frame;

        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void SetButtonDown(string name) => pressed[name] = Engine.frame + 1;
        public static void SetButtonUp(string name) => pressed.Remove(name);

        internal static void Reset()
        {
            axes.Clear();
            pressed.Clear();
        }
    }
}
