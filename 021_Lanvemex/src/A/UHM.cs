using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UHM.J(metaData) is metaData.Presenter, the pattern data that
	/// owns the metadata; PatternMetaData (A) calls it for the working directory and state data
	/// behind the pattern's thumbnail.
	/// </summary>
	internal static class UHM
	{
		public static IPatternData J(PatternMetaData metaData)
		{
			return metaData.Presenter;
		}
	}
}
