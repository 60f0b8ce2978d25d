using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MMX.J(source) is source.Current. Its 8 calls (SingleShapeBusiness.cs, RasterizeShapeElement.cs,
	/// ShapeToForm.cs) pass an IEnumerator<ITableItemRefShapeLine> and take an ITableItemRefShapeLine; no other
	/// member of that type fits every call's argument and result types.
	/// </summary>
	internal static class MMX
	{
		public static ITableItemRefShapeLine J(IEnumerator<ITableItemRefShapeLine> source)
		{
			return source.Current;
		}
	}
}
