using System.Text;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NWY.J(builder, text) is builder.Append(text), whose result
	/// EnumExtensions.GetDescription turns into its string.
	/// </summary>
	internal static class NWY
	{
		public static StringBuilder J(StringBuilder builder, string text)
		{
			return builder.Append(text);
		}
	}
}
