using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XNE.J(sizeDimensioning) is sizeDimensioning.CorrectionInCm: the
	/// size-specific offset of the dimensioning that SingleShapeBusiness.ShapeUpdate.cs adds to the measurement's length (ZXF),
	/// in cm as that length is.
	/// </summary>
	internal static class XNE
	{
		public static double J(ISizeSpecificDimensioningViewModel sizeDimensioning)
		{
			return sizeDimensioning.CorrectionInCm;
		}
	}
}
