using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VWE.J(stateData) is the pattern element state data's MetaData, whose start data RasterizeSingleShape.Commit writes (AWE, PWE).
	/// </summary>
	internal static class VWE
	{
		public static IPatternElementStateDataMetaData J(IPatternElementStateData stateData)
		{
			return stateData.MetaData;
		}
	}
}
