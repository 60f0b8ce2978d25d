using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WRE.J(source) is source.ShapeElementViewModel. Its 6 calls
	/// (SingleShapeBusiness.DependentGradingPoints.cs, SingleShapeBusiness.KnittingRangeConversion.cs, SingleShapeBusiness.GradingPointMoves.cs) pass an ITableItemShapeLineViewModel and take an
	/// IShapeElementViewModel; no other member of that type fits every call's argument and result
	/// types.
	/// </summary>
	internal static class WRE
	{
		public static IShapeElementViewModel J(ITableItemShapeLineViewModel source)
		{
			return source.ShapeElementViewModel;
		}
	}
}
