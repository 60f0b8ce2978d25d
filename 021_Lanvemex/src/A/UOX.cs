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
	/// Call proxy of the obfuscator: UOX.J(size) is size.SingleShapes, among which the pooled template 75
	/// (a copy of the same steps in readable names) looks for a shape by its key.
	/// </summary>
	internal static class UOX
	{
		public static IEnumerable<ISingleShape> J(IShapeSize size)
		{
			return size.SingleShapes;
		}
	}
}
