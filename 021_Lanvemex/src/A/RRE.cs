using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RRE.J(controlDimensioning) is
	/// controlDimensioning.StartGradingPointViewModel: SingleShapeBusiness.cs reads it as the control dimensioning's
	/// "measurementStart".
	/// </summary>
	internal static class RRE
	{
		public static ITableItemGradingPointViewModel J(ITableItemControlDimensioningViewModel controlDimensioning)
		{
			return controlDimensioning.StartGradingPointViewModel;
		}
	}
}
