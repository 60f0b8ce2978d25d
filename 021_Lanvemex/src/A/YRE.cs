using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YRE.J(controlDimensioning) is
	/// controlDimensioning.EndGradingPointViewModel: SingleShapeBusiness.DependentGradingPoints.cs takes the second point of a control
	/// dimensioning from it where RRE gives the first (StartGradingPointViewModel).
	/// </summary>
	internal static class YRE
	{
		public static ITableItemGradingPointViewModel J(ITableItemControlDimensioningViewModel controlDimensioning)
		{
			return controlDimensioning.EndGradingPointViewModel;
		}
	}
}
