using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DDT.J(gradingData) is gradingData.GradingPropertiesDataViewModel:
	/// SingleShapeBusiness.cs hands it to FME (the grading properties' DefaultShapeLineValues) and SingleShapeBusiness.KnittingRangeConversion.cs and
	/// SingleShapeBusiness.GradingPointMoves.cs to VDT.
	/// </summary>
	internal static class DDT
	{
		public static IGradingPropertiesDataViewModel J(IGradingDataViewModel gradingData)
		{
			return gradingData.GradingPropertiesDataViewModel;
		}
	}
}
