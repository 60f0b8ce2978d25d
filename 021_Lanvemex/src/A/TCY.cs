using static Lanvemex.Components.Data.PatternData.FileReport;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TCY.J(item, tag, type, isFatal) is FileReport.AddError(item, tag,
	/// type, isFatal). The readable copy of the Vision control data, Vision/ControlDataComb.cs,
	/// reports an unreadable attribute with FileReport.AddError where ControlDataKwLayer calls TCY.J.
	/// </summary>
	internal static class TCY
	{
		public static void J(string item, string tag, ErrorType type, bool isFatal = false)
		{
			Lanvemex.Components.Data.PatternData.FileReport.AddError(item, tag, type, isFatal);
		}
	}
}
