using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GJZ.J(element) is element.ShapeLineKeys: its calls take the keys
	/// of the element's lines (a sequence of Key16 that SingleShapeBusiness.cs takes the first of and ShapeLines.Closures.cs and
	/// ShapeLines.LineRecords.cs copy to a list).
	/// </summary>
	internal static class GJZ
	{
		public static Key16[] J(IShapeElement element)
		{
			return element.ShapeLineKeys;
		}
	}
}
