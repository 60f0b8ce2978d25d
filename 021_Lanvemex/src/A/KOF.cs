using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KOF.J(mark, kind) sets mark.MarkContentKind: the template 73, the
	/// readable copy of the pooled template 77, sets the mark's content kind (VisibleType) at the same
	/// step.
	/// </summary>
	internal static class KOF
	{
		public static void J(ITableItemRefShapeMark mark, MarkContentKind kind)
		{
			mark.MarkContentKind = kind;
		}
	}
}
