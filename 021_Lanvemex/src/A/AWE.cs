using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AWE.J(metaData) is the state metadata's StartData, the one start data member, which RasterizeSingleShape.Commit hands to PWE.
	/// </summary>
	internal static class AWE
	{
		public static IStartDataRef J(IPatternElementStateDataMetaData metaData)
		{
			return metaData.StartData;
		}
	}
}
