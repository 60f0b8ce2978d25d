using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PVE.J(ref enumerator) is enumerator.Current: SingleShapeBusiness.ShapeUpdate.cs and ShapeToForm.cs
	/// take the current ITableItemShapeLineViewModel of a List<ITableItemShapeLineViewModel>.Enumerator
	/// (by reference, as the obfuscator passes a struct's receiver) inside the loop its MoveNext
	/// drives.
	/// </summary>
	internal static class PVE
	{
		public static ITableItemShapeLineViewModel J(ref List<ITableItemShapeLineViewModel>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
