// Replacement for the cross-platform input manager of Unity's standard assets: named virtual axes
// and buttons. GetAxis and GetButton* read what SetAxis, SetButtonDown and SetButtonUp wrote, as
// the on-screen stick and buttons do; a press or release counts as down or up for the next frame.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>();
        private static readonly Dictionary<string, int> upFrame = new Dictionary<string, int>();
        private static readonly HashSet<string> held = new HashSet<string>();

        internal static void Reset()
        {
            axes.Clear();
            downFrame.Clear();
            upFrame.Clear();
            held.Clear();
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        public static void SetButtonDown(string name)
        {
            held.Add(name);
            downFrame[name] = Time.frameCount;
        }

        public static void SetButtonUp(string name)
        {
            held.Remove(name);
            upFrame[name] = Time.frameCount;
        }

        public static float GetAxis(string name)
        {
            return axes.TryGetValue(name, out float v) ? v : 0f;
        }

        public static float GetAxisRaw(string name)
        {
            return GetAxis(name);
        }

        public static bool GetButton(string name)
        {
            return held.Contains(name);
        }

        public static bool GetButtonDown(string name)
        {
            return downFrame.TryGetValue(name, out int f) && f == Time.frameCount - 1;
        }

        public static bool GetButtonUp(string name)
        {
            return upFrame.TryGetValue(name, out int f) && f == Time.frameCount - 1;
        }
    }
}
