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
	/// Call proxy of the obfuscator: YNI.J(QVZ.J(line), value) is the first of the three reference numbers
	/// that the pooled template 75 (a copy of the same steps in readable names) keeps in a line's property
	/// bag (Reference.LabelText); here on the line's curve parameter, which the tree holds no field for
	/// either.
	/// </summary>
	internal static class YNI
	{
		public static void J(ICurveParameterRef parameter, int value)
		{
			parameter.SetS("Reference.LabelText", value);
		}
	}
}
