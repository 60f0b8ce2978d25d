using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SVF.J(points, point) is points.Remove(point): SingleShapeBusiness.GradingPointMoves.cs calls it
	/// where "the point itself and its partner are removed before the offset is forwarded".
	/// </summary>
	internal static class SVF
	{
		public static void J(IList<ITableItemGradingPointViewModel> points, ITableItemGradingPointViewModel point)
		{
			points.Remove(point);
		}
	}
}
