using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MAE.J(ref enumerator) is enumerator.MoveNext(): SingleShapeBusiness.ShapeUpdate.cs and
	/// ShapeToForm.cs loop while it holds over a List<ITableItemShapeLineViewModel>.Enumerator, which comes by
	/// reference as the obfuscator passes a struct's receiver.
	/// </summary>
	internal static class MAE
	{
		public static bool J(ref List<ITableItemShapeLineViewModel>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
