using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FUQ.WH(pattern) is pattern.WorkingDirectory; PatternMetaData
	/// (A) calls it for the folder of the custom thumbnail file, to which POJ.J (string.Concat)
	/// appends the file name.
	/// </summary>
	internal static class FUQ
	{
		public static string WH(IPatternData pattern)
		{
			return pattern.WorkingDirectory;
		}
	}
}
