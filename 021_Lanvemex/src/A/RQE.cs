using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RQE.J(point) is point.IsGrouped: SingleShapeBusiness's pieces take the point's
	/// grading point grouping (PGE) where it holds, and SingleShapeBusiness.ShapeUpdate.cs rebuilds the groupings' flags from the
	/// grouped points only.
	/// </summary>
	internal static class RQE
	{
		public static bool J(ITableItemGradingPointViewModel point)
		{
			return point.IsGrouped;
		}
	}
}
