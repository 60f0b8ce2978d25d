using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MOF.J(mark, index) sets mark.MainLineIndex: the template 73, the
	/// readable copy of the pooled template 77, sets the mark's main line index at the same step.
	/// </summary>
	internal static class MOF
	{
		public static void J(ITableItemRefShapeMark mark, int index)
		{
			mark.MainLineIndex = index;
		}
	}
}
