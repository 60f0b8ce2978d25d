using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IWY.J(name) is new ArgumentNullException(name), thrown by
	/// EnumExtensions.GetDescription where its value is null ("the null case is checked explicitly").
	/// </summary>
	internal static class IWY
	{
		public static Exception J(string name)
		{
			return new ArgumentNullException(name);
		}
	}
}
