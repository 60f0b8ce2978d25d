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
	/// Call proxy of the obfuscator: QEF.J(item, text) is item.Identifier = text, as the pooled template 75
	/// (a copy of the same steps in readable names) sets a measurement's and formula's identifier.
	/// </summary>
	internal static class QEF
	{
		public static void J(ITableItemRefMeasurementOrFormulaBase item, string text)
		{
			item.Identifier = text;
		}
	}
}
