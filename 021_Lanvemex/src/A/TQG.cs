using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TQG.J(ref property) is property.HasValue: MultiStepWideningRef.Process
	/// tests whether the task is one of its property changes.
	/// </summary>
	internal static class TQG
	{
		public static bool J(ref MultiStepWideningRefProperties? property)
		{
			return property.HasValue;
		}
	}
}
