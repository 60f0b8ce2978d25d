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
	/// Call proxy of the obfuscator: SNF.J(data, value) is data.RotationAngle = value, the first of the two
	/// numbers the pooled template 75 (a copy of the same steps in readable names) gives a concrete entry.
	/// </summary>
	internal static class SNF
	{
		public static void J(IConcreteDimensioningData data, double value)
		{
			data.RotationAngle = value;
		}
	}
}
