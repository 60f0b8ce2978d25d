using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TQE.J(point) is point.IsOnSymmetryAxis: SingleShapeBusiness.ShapeUpdate.cs puts a shape
	/// mark's position back on the vertical axis (ANS, SetOnVerticalAxis) where its grading point lies
	/// on the symmetry axis, the one bool of the point that tells it.
	/// </summary>
	internal static class TQE
	{
		public static bool J(ITableItemGradingPointViewModel point)
		{
			return point.IsOnSymmetryAxis;
		}
	}
}
