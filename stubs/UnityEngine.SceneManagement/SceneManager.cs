// Stand-in for UnityEngine.SceneManagement (the Unity engine does not run here). The build list
// of scene names is read from ProjectSettings/EditorBuildSettings.txt beside the assembly; a load
// happens at the end of the frame and destroys the old scene's objects (EngineLoop).
using System;
using System.IO;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly string[] buildList = ReadBuildList();
        private static Scene active;

        private static string[] ReadBuildList()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "EditorBuildSettings.txt");
            if (!File.Exists(path)) return new string[0];
            return File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
        }

        internal static void Reset()
        {
            Activate(0);
        }

        internal static int IndexOf(string name)
        {
            return Array.IndexOf(buildList, name);
        }

        internal static void Activate(int index)
        {
            active = new Scene { buildIndex = index, name = index >= 0 && index < buildList.Length ? buildList[index] : "" };
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>The scene becomes active at the end of the current frame; one not in the build list is refused.</summary>
        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= buildList.Length)
                Debug.Log("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it is not in the build list");
            else EngineLoop.sceneToLoad = sceneBuildIndex;
        }
    }
}
