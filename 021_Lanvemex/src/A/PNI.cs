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
	/// Call proxy of the obfuscator: PNI.J(item, id) is item.MeasurementId = the id's text: the pooled
	/// template 75 (a copy of the same steps in readable names) gives every measurement and formula the
	/// same id (143297) as its MeasurementId, a text here.
	/// </summary>
	internal static class PNI
	{
		public static void J(ITableItemRefMeasurementOrFormulaBase item, Guid id)
		{
			item.MeasurementId = id.ToString();
		}
	}
}
