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
	/// Call proxy of the obfuscator: UXI.J(dimensioning) is item.CreateConcreteDimensioningData(): the
	/// concrete entry the templates fill and then add (GXI.J).
	/// </summary>
	internal static class UXI
	{
		public static IConcreteDimensioningData J(ITableItemRefDimensioning item)
		{
			return item.CreateConcreteDimensioningData();
		}
	}
}
