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
	/// Call proxy of the obfuscator: GXI.J(dimensioning, data) is item.AddConcreteDimensioningData(data),
	/// as the pooled template 75 (a copy of the same steps in readable names) adds the filled concrete
	/// entry.
	/// </summary>
	internal static class GXI
	{
		public static void J(ITableItemRefDimensioning item, IConcreteDimensioningData data)
		{
			item.AddConcreteDimensioningData(data);
		}
	}
}
