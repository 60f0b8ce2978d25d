using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HZE.J(dimensioning) is dimensioning.EndGradingPointKey: SingleShapeBusiness.DependentGradingPoints.cs
	/// takes the start point (SEE) as the partner where it matches the current point's key.
	/// </summary>
	internal static class HZE
	{
		public static Key16 J(IConcreteDimensioningViewModel dimensioning)
		{
			return dimensioning.EndGradingPointKey;
		}
	}
}
