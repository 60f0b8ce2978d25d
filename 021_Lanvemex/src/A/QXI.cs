using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Templates;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QXI.J(line, PCI.J(text)) is line.ItemColor = color: the templates 52
	/// and 77 give each line last a colour read from a text (PCI.J, DataColor.Parse), the line item's
	/// colour.
	/// </summary>
	internal static class QXI
	{
		public static void J(ITableItemRefShapeLine line, DataColor color)
		{
			line.ItemColor = color;
		}
	}
}
