using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FLE.J(list, point) is list.Add(point): SingleShapeBusiness.cs and SingleShapeBusiness.GradingPointMoves.cs collect
	/// grading points (candidates, the shape points by edge) with it.
	/// </summary>
	internal static class FLE
	{
		public static void J(List<ITableItemGradingPointViewModel> list, ITableItemGradingPointViewModel point)
		{
			list.Add(point);
		}
	}
}
