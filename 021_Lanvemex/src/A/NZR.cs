using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NZR.J(yarnCarrier) is yarnCarrier.IsValidForCurrentMachine: BrushMapping.AddYarnMarker marks a colour whose yarn carrier the machine can't take.
	/// </summary>
	internal static class NZR
	{
		public static bool J(ITableItemYc yarnCarrier)
		{
			return yarnCarrier.IsValidForCurrentMachine;
		}
	}
}
