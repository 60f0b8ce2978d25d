using static Lanvemex.Components.Data.PatternData.FileReport;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EZQ.J(item, tag, type) is FileReport.AddWarning(item, tag, type).
	/// The readable copy of the Vision control data, Vision/ControlDataComb.cs, reports an unknown
	/// attribute with FileReport.AddWarning where ControlDataKwLayer calls EZQ.J.
	/// </summary>
	internal static class EZQ
	{
		public static void J(string item, string tag, WarningType type)
		{
			Lanvemex.Components.Data.PatternData.FileReport.AddWarning(item, tag, type);
		}
	}
}
