using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GYE.J(position) is position.IsShapeMark: SingleShapeBusiness.ShapeUpdate.cs casts the
	/// position to a shape line where it does not hold ("one branch treats the reference position as a
	/// shape line, the other as a shape mark"), and SingleShapeBusiness.GradingPointMoves.cs refreshes the mark where it holds and the
	/// line otherwise.
	/// </summary>
	internal static class GYE
	{
		public static bool J(ITableItemRefPositionInfoBaseViewModel position)
		{
			return position.IsShapeMark;
		}
	}
}
