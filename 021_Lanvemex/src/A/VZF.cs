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
	/// Call proxy of the obfuscator: VZF.J(dimensioning, key) is item.MeasuringMax = key: the pooled
	/// template 75 (a copy of the same steps in readable names) sets the measurement or formula a
	/// dimensioning measures up to (138233, 139710, 138685) as its MeasuringMax.
	/// </summary>
	internal static class VZF
	{
		public static void J(ITableItemRefDimensioning item, Key16? key)
		{
			item.MeasuringMax = key.GetValueOrDefault();
		}
	}
}
