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
	/// Call proxy of the obfuscator: ZPF.J(dependency, key) is dependency.SizeSpecificPointId = key, the
	/// second point key the pooled template 75 (a copy of the same steps in readable names) gives a
	/// dependency.
	/// </summary>
	internal static class ZPF
	{
		public static void J(IGradingPointDependencyRef dependency, Key16? key)
		{
			dependency.SizeSpecificPointId = key.GetValueOrDefault();
		}
	}
}
