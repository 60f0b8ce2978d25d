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
	/// Call proxy of the obfuscator: OXI.J(dimensioning, data) is
	/// item.AddSizeSpecificDimensioningData(data), as the pooled template 75 (a copy of the same steps in
	/// readable names) adds the filled size entry.
	/// </summary>
	internal static class OXI
	{
		public static void J(ITableItemRefDimensioning item, ISizeSpecificDimensioningData data)
		{
			item.AddSizeSpecificDimensioningData(data);
		}
	}
}
