using System.Text;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XZT.J(builder, format, value) is builder.AppendFormat(format,
	/// value): CopyDeployment writes each version part "with the same format string that FormatVersion
	/// uses".
	/// </summary>
	internal static class XZT
	{
		public static StringBuilder J(StringBuilder builder, string format, object value)
		{
			return builder.AppendFormat(format, value);
		}
	}
}
