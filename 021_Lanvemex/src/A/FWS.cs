using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FWS.J(source) is source.CopyForDuplicate(). Its call (SingleShapeBusiness.cs)
	/// passes an IShapeElement and take a Tuple<IShapeElement, ITableItemRefShapeLine[]>; no other
	/// member of that type fits every call's argument and result types.
	/// </summary>
	internal static class FWS
	{
		public static Tuple<IShapeElement, ITableItemRefShapeLine[]> J(IShapeElement source)
		{
			return source.CopyForDuplicate();
		}
	}
}
