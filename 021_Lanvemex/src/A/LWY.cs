using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LWY.J(value) is value.GetType(): EnumExtensions takes it as the
	/// enum's Type, HotkeyConfiguration hands it on as the sender's Type. LWY.WH(this) is the same
	/// on the caller itself (the table collection's clone of its own runtime type, the type name of
	/// a Save's exception).
	/// </summary>
	internal static class LWY
	{
		public static Type J(object value)
		{
			return value.GetType();
		}

		public static Type WH(object value)
		{
			return value.GetType();
		}
	}
}
