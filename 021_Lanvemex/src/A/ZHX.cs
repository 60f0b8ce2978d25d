using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZHX.J(source) is source.TableItemGradingPointViewModel. Its 13
	/// calls (SingleShapeBusiness.DependentGradingPoints.cs, SingleShapeBusiness.KnittingRangeConversion.cs, SingleShapeBusiness.ShapeUpdate.cs, ...) pass an ITableItemShapeLineViewModel and take an
	/// ITableItemGradingPointViewModel; no other member of that type fits every call's argument and
	/// result types.
	/// </summary>
	internal static class ZHX
	{
		public static ITableItemGradingPointViewModel J(ITableItemRefPositionInfoBaseViewModel source)
		{
			return source.TableItemGradingPointViewModel;
		}
	}
}
