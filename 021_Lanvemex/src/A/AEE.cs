using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AEE.J(source, shapeSizeItemViewModel) is
	/// source.GetRefPositionInfoBaseVm(shapeSizeItemViewModel). Its 23 calls (SingleShapeBusiness.KnittingRangeConversion.cs, SingleShapeBusiness.GradingPointMoves.cs,
	/// SingleShapeBusiness.ShapeUpdate.cs, ...) pass an object and take an ITableItemRefPositionInfoBaseViewModel; no other
	/// member of that type fits every call's argument and result types.
	/// </summary>
	internal static class AEE
	{
		public static ITableItemRefPositionInfoBaseViewModel J(ITableItemGradingPointViewModel source, IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			return source.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
		}
	}
}
