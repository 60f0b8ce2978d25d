using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GKF.J(entry, size) sets data.ShapeSizeId: the template 73, the
	/// readable copy of the pooled template 77, gives the dimensioning's entry its size id at the same
	/// step.
	/// </summary>
	internal static class GKF
	{
		public static void J(ISizeSpecificDimensioningData data, Guid size)
		{
			data.ShapeSizeId = size;
		}
	}
}
