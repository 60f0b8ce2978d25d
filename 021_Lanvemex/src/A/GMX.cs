using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GMX.J(element) is element.ShapeLinesRef: SingleShapeBusiness.cs enumerates it
	/// (KMX) and takes its first line's key as the element's line items
	/// (IEnumerable<ITableItemRefShapeLine>), the element's one member of that type.
	/// </summary>
	internal static class GMX
	{
		public static IEnumerable<ITableItemRefShapeLine> J(IShapeElement element)
		{
			return element.ShapeLinesRef;
		}
	}
}
