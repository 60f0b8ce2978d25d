using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OXR.J(type, name) is type.GetInterface(name): a hot key scope "is only
	/// entered when the sender's type matches the scope's name", an interface it implements or its own
	/// type name (HUY.J).
	/// </summary>
	internal static class OXR
	{
		public static Type J(Type type, string name)
		{
			return type.GetInterface(name);
		}
	}
}
