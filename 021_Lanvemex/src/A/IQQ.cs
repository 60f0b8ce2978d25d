using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IQQ.J(item, tag, type, text[, isFatal]) is FileReport.AddError(item,
	/// tag, type, text, isFatal): the row range mark and TableItemRefRackingCorrection report an attribute value that doesn't parse
	/// with the value and the exception's message, as TCY.J reports one without a text.
	/// </summary>
	internal static class IQQ
	{
		public static void J(string item, string tag, ErrorType type, string text, bool isFatal)
		{
			FileReport.AddError(item, tag, type, text, isFatal);
		}

		public static void J(string item, string tag, ErrorType type, string text)
		{
			FileReport.AddError(item, tag, type, text);
		}
	}
}
