using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QZE.J(ref enumerator) is enumerator.Current: SingleShapeBusiness.GradingPointMoves.cs and SingleShapeBusiness.ShapeUpdate.cs
	/// take the current ITableItemGradingPointViewModel of a
	/// List<ITableItemGradingPointViewModel>.Enumerator (by reference, as the obfuscator passes a
	/// struct's receiver) inside the loop its MoveNext drives.
	/// </summary>
	internal static class QZE
	{
		public static ITableItemGradingPointViewModel J(ref List<ITableItemGradingPointViewModel>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
