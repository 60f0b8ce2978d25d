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
	/// Call proxy of the obfuscator: GKF.J(data, id) is data.KeyOfSizeSpecificElement = id, as the pooled
	/// template 75 (a copy of the same steps in readable names) ties a dimensioning's size entry to its
	/// size.
	/// </summary>
	internal static class GKF
	{
		public static void J(ISizeSpecificDimensioningData data, Guid sizeId)
		{
			data.KeyOfSizeSpecificElement = sizeId;
		}
	}
}
