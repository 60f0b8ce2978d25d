using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LZE.J(ref enumerator) is enumerator.MoveNext(): SingleShapeBusiness.GradingPointMoves.cs and
	/// SingleShapeBusiness.ShapeUpdate.cs loop while it holds over a List<ITableItemGradingPointViewModel>.Enumerator, which
	/// comes by reference as the obfuscator passes a struct's receiver.
	/// </summary>
	internal static class LZE
	{
		public static bool J(ref List<ITableItemGradingPointViewModel>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
