using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PGE.J(source) is source.GradingPointGroupingViewModel. Its 15
	/// calls (SingleShapeBusiness.DependentGradingPoints.cs, SingleShapeBusiness.KnittingRangeConversion.cs, SingleShapeBusiness.GradingPointMoves.cs, ...) pass an ITableItemGradingPointViewModel and take an
	/// ITableItemGradingPointGroupingViewModel; no other member of that type fits every call's argument
	/// and result types.
	/// </summary>
	internal static class PGE
	{
		public static ITableItemGradingPointGroupingViewModel J(ITableItemGradingPointViewModel source)
		{
			return source.GradingPointGroupingViewModel;
		}
	}
}
