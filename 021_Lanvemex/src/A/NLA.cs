using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NLA.J(name) is Type.GetType(name); GJC asks it for "Mono.Runtime", which is there only under Mono.
	/// </summary>
	internal static class NLA
	{
		public static Type J(string typeName)
		{
			return Type.GetType(typeName);
		}
	}
}
