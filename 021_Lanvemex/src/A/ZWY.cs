using System.ComponentModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZWY.J(attribute) is attribute.Description, the text
	/// EnumExtensions.GetDescription returns.
	/// </summary>
	internal static class ZWY
	{
		public static string J(DescriptionAttribute attribute)
		{
			return attribute.Description;
		}
	}
}
