using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QXI.J(line, color) sets line.MainLineColor: the pooled templates
	/// give it the colour PCI.J reads (DataColor.Parse, as TableItemRefFabricPiece decides it); the line's member of that
	/// type is its main line colour. The template 73 reads the same texts as a line style key.
	/// </summary>
	internal static class QXI
	{
		public static void J(ITableItemRefShapeLine line, DataColor color)
		{
			line.MainLineColor = color;
		}
	}
}
