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
	/// Call proxy of the obfuscator: ZFE.J(gradingPoint, id) is item.FormulaId = the id's text, as the
	/// pooled template 75 (a copy of the same steps in readable names) gives a grading point the shared id
	/// (143297) as its FormulaId, a text here.
	/// </summary>
	internal static class ZFE
	{
		public static void J(ITableItemRefGradingPoint item, Guid id)
		{
			item.FormulaId = id.ToString();
		}
	}
}
