using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MXR.J(type, value, ignoreCase) is Enum.Parse(type, value, ignoreCase): "the
	/// action name is parsed with the flag given as the last argument, so an unknown name throws".
	/// </summary>
	internal static class MXR
	{
		public static object J(Type type, string value, bool ignoreCase)
		{
			return Enum.Parse(type, value, ignoreCase);
		}
	}
}
