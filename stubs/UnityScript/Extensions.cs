// Replacement for the UnityScript runtime helpers that converted scripts call.
namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(System.Array a)
        {
            return a.Length;
        }
    }

    /// <summary>UnityScript's dynamic array; the game names the type but calls none of it.</summary>
    public class Array
    {
    }
}

// Named only in using lines.
namespace UnityScript { internal static class NamespaceMarker { } }
