using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZXF.J(sizeValue) is sizeValue.LengthInCm: SingleShapeBusiness.ShapeUpdate.cs adds the
	/// dimensioning's size-specific correction (XNE) to it ("the matching size-specific measurement or
	/// formula plus the size-specific offset of the dimensioning").
	/// </summary>
	internal static class ZXF
	{
		public static double J(ISizeSpecificMeasurementOrFormulaViewModel sizeValue)
		{
			return sizeValue.LengthInCm;
		}
	}
}
