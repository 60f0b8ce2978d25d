using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SWY.J(type, name) is type.GetField(name), the enum field named by
	/// the value in EnumExtensions.GetDescription ("values that do not match a single named field
	/// find no attribute").
	/// </summary>
	internal static class SWY
	{
		public static FieldInfo J(Type type, string name)
		{
			return type.GetField(name);
		}
	}
}
