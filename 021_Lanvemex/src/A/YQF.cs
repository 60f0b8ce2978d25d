using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YQF.J(mark, flag) sets mark.MarkText: the pooled templates give it
	/// SXR.J's flag for the same text (141987) that the template 75 gives MarkText.
	/// </summary>
	internal static class YQF
	{
		public static void J(ITableItemRefShapeMark mark, bool text)
		{
			mark.MarkText = text;
		}
	}
}
