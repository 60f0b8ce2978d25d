using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DDT.J(gradingData) is gradingData.GradingPropertiesDataViewModel:
	/// CFV.cs hands it to FME (the grading properties' DefaultShapeLineValues) and CFV.KnittingRangeConversion.cs and
	/// CFV.GradingPointMoves.cs to VDT.
	/// </summary>
	internal static class DDT
	{
		public static IGradingPropertiesDataViewModel J(IGradingDataViewModel gradingData)
		{
			return gradingData.GradingPropertiesDataViewModel;
		}
	}
}
