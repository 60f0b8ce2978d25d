using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KMX.J(source) is source.GetEnumerator(). Its 8 calls (SingleShapeBusiness.cs,
	/// RasterizeShapeElement.cs, ShapeToForm.cs) pass an object and take an IEnumerator<ITableItemRefShapeLine>; no other member
	/// of that type fits every call's argument and result types.
	/// </summary>
	internal static class KMX
	{
		public static IEnumerator<ITableItemRefShapeLine> J(IEnumerable<ITableItemRefShapeLine> source)
		{
			return source.GetEnumerator();
		}
	}
}
