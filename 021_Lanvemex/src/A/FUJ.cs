using System.Text;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FUJ.J(builder, text) is builder.AppendLine(text).
	/// ControlDataKindMap.DumpAccessCounts writes "one line per kind" with it.
	/// </summary>
	internal static class FUJ
	{
		public static StringBuilder J(StringBuilder builder, string text)
		{
			return builder.AppendLine(text);
		}
	}
}
