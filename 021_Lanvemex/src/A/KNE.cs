using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KNE.J(dimensioning) is dimensioning.Factor: SingleShapeBusiness.ShapeUpdate.cs multiplies a
	/// measured value by it ("distance = value * KNE.J(concrete)"), as the dimensioning's Factor scales
	/// the measured distance.
	/// </summary>
	internal static class KNE
	{
		public static double J(IConcreteDimensioningViewModel dimensioning)
		{
			return dimensioning.Factor;
		}
	}
}
