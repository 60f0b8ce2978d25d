using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VDT.J(properties) is properties.StitchDensityTo: GradingPropertiesBusiness.cs's
	/// SetStitchDensityTo scales a stitch density by it (XKE.J(density) * (VDT.J(properties) / num)),
	/// and SingleShapeBusiness.KnittingRangeConversion.cs and SingleShapeBusiness.GradingPointMoves.cs divide it by a density's needles or rows.
	/// </summary>
	internal static class VDT
	{
		public static double J(IGradingPropertiesDataViewModel properties)
		{
			return properties.StitchDensityTo;
		}
	}
}
