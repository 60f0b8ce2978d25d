using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LWY.J(value) is value.GetType(): EnumExtensions takes it as the
	/// enum's Type, HotkeyConfiguration hands it on as the sender's Type.
	/// </summary>
	internal static class LWY
	{
		public static Type J(object value)
		{
			return value.GetType();
		}
	}
}
