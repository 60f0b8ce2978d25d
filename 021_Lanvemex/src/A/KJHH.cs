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
	/// Call proxy of the obfuscator: KJHH.J(shape) is shape.MetaData.Key, the key by which the pooled
	/// template 75 (a copy of the same steps in readable names) (its GetShapeId) finds a shape.
	/// </summary>
	internal static class KJHH
	{
		public static Key16 J(ISingleShape shape)
		{
			return shape.MetaData.Key;
		}
	}
}
