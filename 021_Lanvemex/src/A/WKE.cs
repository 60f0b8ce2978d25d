using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WKE.J(singleShape, value) sets singleShape.StitchDensityTo.
	/// GradingPropertiesBusiness.cs SetStitchDensityTo gives every single shape the density just stored on the grading
	/// properties (VDT), as its comment says.
	/// </summary>
	internal static class WKE
	{
		public static void J(ISingleShapeViewModel singleShape, double value)
		{
			singleShape.StitchDensityTo = value;
		}
	}
}
