// Stand-in for Boo's runtime library (Boo.Lang), which no package registry serves: the two helpers
// that the scripts converted from UnityScript call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Compares by value, as Boo's == does on values typed object.</summary>
        public static bool EqualityOperator(object lhs, object rhs) { return Equals(lhs, rhs); }

        public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
    }
}
