using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QXR.J(type, name) is type.GetProperty(name): the hot key configuration
	/// reads the command named in the settings from LanvemexCommands, whose commands are static properties
	/// (its getter IXR.J, invoked by LXR.J).
	/// </summary>
	internal static class QXR
	{
		public static PropertyInfo J(Type type, string name)
		{
			return type.GetProperty(name);
		}
	}
}
