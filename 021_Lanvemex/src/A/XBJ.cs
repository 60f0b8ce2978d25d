using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XBJ.J(shapeData) is shapeData.GradingDataViewModel: its calls take
	/// the shape data (AWX) and go on to the grading properties (DDT) and the control dimensioning
	/// table (YYE) that the grading data holds.
	/// </summary>
	internal static class XBJ
	{
		public static IGradingDataViewModel J(IShapeDataViewModel shapeData)
		{
			return shapeData.GradingDataViewModel;
		}
	}
}
