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
	/// Call proxy of the obfuscator: VNI.J(table) is table.CreateItem(): the grading templates 52 and 77
	/// make a new formula, fill it and then add it (AUV.J).
	/// </summary>
	internal static class VNI
	{
		public static ITableItemRefFormula J(ITableRefFormula table)
		{
			return table.CreateItem();
		}
	}
}
