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
	/// Call proxy of the obfuscator: CNI.J(item) is item.CreateSizeSpecificMeasurementOrFormulaData(): the
	/// size entry the templates fill and then add (HNI.J).
	/// </summary>
	internal static class CNI
	{
		public static ISizeSpecificMeasurementOrFormulaData J(ITableItemRefMeasurementOrFormulaBase item)
		{
			return item.CreateSizeSpecificMeasurementOrFormulaData();
		}
	}
}
