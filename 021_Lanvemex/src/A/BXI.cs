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
	/// Call proxy of the obfuscator: BXI.J(dimensioning) is item.CreateSizeSpecificDimensioningData(): the
	/// size entry the templates fill and then add (OXI.J).
	/// </summary>
	internal static class BXI
	{
		public static ISizeSpecificDimensioningData J(ITableItemRefDimensioning item)
		{
			return item.CreateSizeSpecificDimensioningData();
		}
	}
}
