// Replacement for the runtime helper that converted UnityScript files call: string addition.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}

// Named only in using lines.
namespace Boo.Lang { internal static class NamespaceMarker { } }
