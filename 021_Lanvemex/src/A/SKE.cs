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
	/// Call proxy of the obfuscator: SKE.J(gradingPoint, dependency) is item.AddDependency(dependency), as
	/// the pooled template 75 (a copy of the same steps in readable names) adds a filled dependency.
	/// </summary>
	internal static class SKE
	{
		public static void J(ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency)
		{
			item.AddDependency(dependency);
		}
	}
}
