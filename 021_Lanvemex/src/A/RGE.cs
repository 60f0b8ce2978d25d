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
	/// Call proxy of the obfuscator: RGE.J(shape, key) is shape.ConstructionInfoId = key, as the pooled
	/// template 75 (a copy of the same steps in readable names) gives a new shape its construction info
	/// (74527).
	/// </summary>
	internal static class RGE
	{
		public static void J(ISingleShape shape, Key16 key)
		{
			shape.ConstructionInfoId = key;
		}
	}
}
