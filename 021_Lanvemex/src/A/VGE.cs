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
	/// Call proxy of the obfuscator: VGE.J(shape) is shape.Outline, which the pooled template 75 (a copy of
	/// the same steps in readable names) and the template 112 read first on a new shape.
	/// </summary>
	internal static class VGE
	{
		public static IShapeElement J(ISingleShape shape)
		{
			return shape.Outline;
		}
	}
}
