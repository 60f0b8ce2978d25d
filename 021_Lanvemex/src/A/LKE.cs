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
	/// Call proxy of the obfuscator: LKE.J(dependency, orientation) is dependency.Orientation =
	/// orientation, as the pooled template 75 (a copy of the same steps in readable names) orients a
	/// dependency.
	/// </summary>
	internal static class LKE
	{
		public static void J(IGradingPointDependencyRef dependency, GradingPointDependencyOrientation orientation)
		{
			dependency.Orientation = orientation;
		}
	}
}
