using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZWS.J(copy) is copy.Item1: SingleShapeBusiness.cs keeps the copied shape element
	/// of the element and line references that IShapeElement.CopyForDuplicate gave (FWS) as
	/// "copiedShapeElement".
	/// </summary>
	internal static class ZWS
	{
		public static IShapeElement J(Tuple<IShapeElement, ITableItemRefShapeLine[]> copy)
		{
			return copy.Item1;
		}
	}
}
