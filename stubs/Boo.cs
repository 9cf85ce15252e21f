// Stand-in for Boo's runtime (Boo.Lang.dll, which no registry serves): the op_Addition overloads that
// LapTimer calls, each a concatenation.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
        public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
        public static string op_Addition(object lhs, string rhs) { return lhs + rhs; }
    }
}

// Stand-in for UnityScript's UnityScript.Lang: nothing in it is called; this empty class lets the namespace,
// and so the scripts' using lines, stand.
namespace UnityScript.Lang
{
    public static class Placeholder { }
}
