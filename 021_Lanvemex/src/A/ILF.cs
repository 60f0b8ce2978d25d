using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ILF.J(entry, value) sets data.LengthInCm: the template 73, the
	/// readable copy of the pooled template 77, gives the entry its value (NumericValue) at the same
	/// step.
	/// </summary>
	internal static class ILF
	{
		public static void J(ISizeSpecificMeasurementOrFormulaData data, double value)
		{
			data.LengthInCm = value;
		}
	}
}
