using System;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QXS.J(point, horizontal) is Tuple.Create(point, horizontal): the
	/// key SingleShapeBusiness.GradingPointMoves.cs looks up in the set of points already handled per direction (IXS), as SingleShapeBusiness.DependencyChanges.cs
	/// looks up Tuple.Create(partner, isHorizontal) in the same set.
	/// </summary>
	internal static class QXS
	{
		public static Tuple<ITableItemGradingPointViewModel, bool> J(ITableItemGradingPointViewModel point, bool horizontal)
		{
			return Tuple.Create(point, horizontal);
		}
	}
}
