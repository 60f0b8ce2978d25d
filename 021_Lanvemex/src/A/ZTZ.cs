using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZTZ.J(element, key, neighbour, insertAfter) is element.AddShapeLines(new
	/// List<Key16> { key }, neighbour, !insertAfter): the shape lines business (A/ShapeLines.EndureLines.cs) places a new line's
	/// key beside a neighbour line, after it where insertAfter holds (ZTZ.J(shapeElement, newLine.IL, lineKey,
	/// insertAfter)).
	/// </summary>
	internal static class ZTZ
	{
		public static void J(IShapeElement element, Key16 key, Key16 neighbour, bool insertAfter)
		{
			element.AddShapeLines(new List<Key16> { key }, neighbour, !insertAfter);
		}
	}
}
