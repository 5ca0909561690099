// Stand-in for UnityEngine.Time, PlayerPrefs, Debug, Application, QualitySettings and Screen (the
// Unity engine does not run here). PlayerPrefs are kept in memory for the process.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Unity updates deltaTime and time itself each frame and lets scripts only read them. Here
        /// they are plain fields that change only when something sets them.
        /// </summary>
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        internal static int frameCount;

        internal static void Reset()
        {
            deltaTime = 0f;
            time = 0f;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            EngineLoop.Log.Add(text);
            Console.WriteLine(text);
        }

        /// <summary>Pauses the editor; a player build, like this one, goes on.</summary>
        public static void Break()
        {
        }

        /// <summary>An editor-view line; nothing is drawn here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            SceneManager.LoadSceneAsync(index);
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadSceneAsync(SceneManager.IndexOf(name));
        }

        /// <summary>No browser here: the address is logged.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            // Unity closes the player on this call. This stub only logs the call, and the game
            // keeps running.
            Debug.Log("Application.Quit");
        }
    }

    public static class QualitySettings
    {
        private static int level;

        public static string[] names
        {
            get { return new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" }; }
        }

        internal static void Reset()
        {
            level = 3;
        }

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            // Unity uses applyExpensiveChanges to decide whether costly settings such as
            // anti-aliasing are applied at once. This stub ignores it.
            level = Mathf.Clamp(index, 0, names.Length - 1);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        internal const int SystemSetting = -2;
    }
}
