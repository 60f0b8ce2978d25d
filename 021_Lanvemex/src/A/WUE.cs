using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WUE.J(mark, kind) is mark.ShapeMarkKind = kind: CreateShapeMark and
	/// the templates set the kind of a new shape mark (ShapeMarkKind).
	/// </summary>
	internal static class WUE
	{
		public static void J(ITableItemRefShapeMark mark, ShapeMarkKind kind)
		{
			mark.ShapeMarkKind = kind;
		}
	}
}
