using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SEE.J(dimensioning) is dimensioning.StartGradingPointViewModel:
	/// SingleShapeBusiness.cs reads it as the "measurementStart" beside EEE's "measurementEnd" of the same concrete
	/// dimensioning.
	/// </summary>
	internal static class SEE
	{
		public static ITableItemGradingPointViewModel J(IConcreteDimensioningViewModel dimensioning)
		{
			return dimensioning.StartGradingPointViewModel;
		}
	}
}
