using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CZE.J(dimensioning) is dimensioning.StartGradingPointKey:
	/// SingleShapeBusiness.DependentGradingPoints.cs takes the end point (EEE) as the partner where it matches the current point's key
	/// ("whichever end matches the current point by Key, the other end becomes the candidate partner").
	/// </summary>
	internal static class CZE
	{
		public static Key16 J(IConcreteDimensioningViewModel dimensioning)
		{
			return dimensioning.StartGradingPointKey;
		}
	}
}
