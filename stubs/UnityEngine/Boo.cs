// Stand-in for the Boo and UnityScript runtimes that Unity's decompiled UnityScript code calls.
using System;
using System.Globalization;

namespace Boo.Lang { }

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return (a ?? "") + (b ?? ""); }
		public static string op_Addition(string a, int b) { return (a ?? "") + b; }
		public static string op_Addition(string a, object b) { return (a ?? "") + (b == null ? "" : b.ToString()); }
		public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array array) { return array.Length; }
		public static int get_length(string text) { return text.Length; }
	}

	public static class UnityBuiltins
	{
		public static float parseFloat(string value) { return float.Parse(value); }
	}
}
