using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RQG.J(ref property) is property.GetValueOrDefault(), the property that
	/// MultiStepWideningRef.Process replays once TQG.J found it.
	/// </summary>
	internal static class RQG
	{
		public static MultiStepWideningRefProperties J(ref MultiStepWideningRefProperties? property)
		{
			return property.GetValueOrDefault();
		}
	}
}
