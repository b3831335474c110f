// Stand-in for the Boo runtime (Boo.Lang.Runtime.RuntimeServices, plain): the string additions that the compiled UnityScript calls.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}
