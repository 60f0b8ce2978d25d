using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EEE.J(dimensioning) is dimensioning.EndGradingPointViewModel:
	/// SingleShapeBusiness.cs reads it as the "measurementEnd" beside SEE's "measurementStart" of the same concrete
	/// dimensioning.
	/// </summary>
	internal static class EEE
	{
		public static ITableItemGradingPointViewModel J(IConcreteDimensioningViewModel dimensioning)
		{
			return dimensioning.EndGradingPointViewModel;
		}
	}
}
