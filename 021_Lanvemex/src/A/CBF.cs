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
	/// Call proxy of the obfuscator: CBF.J(QVZ.J(line), value) is the third of the three reference numbers
	/// that the pooled template 75 (a copy of the same steps in readable names) keeps in a line's property
	/// bag (Reference.LineId); here on the line's curve parameter.
	/// </summary>
	internal static class CBF
	{
		public static void J(ICurveParameterRef parameter, int value)
		{
			parameter.SetS("Reference.LineId", value);
		}
	}
}
