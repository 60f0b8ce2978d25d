using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DAB.J(data, combAndClamp) is data.CombAndClampDataRw = combAndClamp.
	/// The new region data's constructor (NewRegionData, A/NewRegionData.cs) gives itself a fresh comb and clamp data with it, before it
	/// makes its start data.
	/// </summary>
	internal static class DAB
	{
		public static void J(INewRegionData data, ICombAndClampDataRw combAndClamp)
		{
			data.CombAndClampDataRw = combAndClamp;
		}
	}
}
