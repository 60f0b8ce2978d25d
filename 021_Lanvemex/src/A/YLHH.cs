using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YLHH.J(name) is Type.GetType(name). StrongNameValidator detects Mono
	/// by whether "the \"Mono.Runtime\" type can be resolved".
	/// </summary>
	internal static class YLHH
	{
		public static Type J(string name)
		{
			return Type.GetType(name);
		}
	}
}
