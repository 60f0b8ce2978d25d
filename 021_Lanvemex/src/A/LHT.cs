using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LHT.J(patternElement) is patternElement.StateData, the state
	/// data whose rows, row count and needle count RowNeedleDataCache, SearchAndReplace and the rasterizer read
	/// through VET, QZT, UET and ICT.
	/// </summary>
	internal static class LHT
	{
		public static IPatternElementStateData J(IPatternElementData patternElement)
		{
			return patternElement.StateData;
		}
	}
}
