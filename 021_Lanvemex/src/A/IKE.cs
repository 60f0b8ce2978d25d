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
	/// Call proxy of the obfuscator: IKE.J(dependency, key) is dependency.DependencyId = key: the pooled
	/// template 75 (a copy of the same steps in readable names) names the point a dependency follows
	/// (143588, 143651) as its DependencyId.
	/// </summary>
	internal static class IKE
	{
		public static void J(IGradingPointDependencyRef dependency, Key16? key)
		{
			dependency.DependencyId = key.GetValueOrDefault();
		}
	}
}
