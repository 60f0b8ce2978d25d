using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LVF.J(points, point) is points.Add(point): SingleShapeBusiness.GradingPointMoves.cs puts the point
	/// (and its partner) in the list it then hands to the dependency collection, which removes them
	/// again (SVF) before it forwards the offset.
	/// </summary>
	internal static class LVF
	{
		public static void J(IList<ITableItemGradingPointViewModel> points, ITableItemGradingPointViewModel point)
		{
			points.Add(point);
		}
	}
}
