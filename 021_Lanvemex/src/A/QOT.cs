using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QOT.J(racking) is racking.Value. The state data's racking
	/// queries (StateDataBase.RedoAndClosures.cs) compare it with a number and take its magnitude, as the core piece's
	/// GetMaxRackingRear does with racking.Value.
	/// </summary>
	internal static class QOT
	{
		public static sbyte J(IControlDataRackingRearValue racking)
		{
			return racking.Value;
		}
	}
}
