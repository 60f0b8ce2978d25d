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
	/// Call proxy of the obfuscator: AUV.J(table, item) is table.Add(item): the grading templates 52 and 77
	/// add each filled measurement, formula, dimensioning, grading point, fabric piece, shape line and mark
	/// to its table, as the pooled template 75 (a copy of the same steps in readable names) does with
	/// CreateTableRow (the table's Add).
	/// </summary>
	internal static class AUV
	{
		public static bool J<T>(ITableRefBase<T> table, T item) where T : ITableItemRefBase
		{
			return table.Add(item);
		}
	}
}
