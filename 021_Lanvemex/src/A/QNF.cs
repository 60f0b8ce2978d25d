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
	/// Call proxy of the obfuscator: QNF.J(data, key) is data.PositionX = key, as the pooled template 75 (a
	/// copy of the same steps in readable names) sets a concrete entry's first point (151462).
	/// </summary>
	internal static class QNF
	{
		public static void J(IConcreteDimensioningData data, Key16 key)
		{
			data.PositionX = key;
		}
	}
}
