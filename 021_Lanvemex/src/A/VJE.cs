using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VJE.J(startData, value) sets startData.DoublingExcessWidthRight:
	/// the right half of the start geometry's net width in SingleShapeBusiness.DirectionAndLineErrors.cs, the second of the two counts it
	/// splits (the left one is DJE).
	/// </summary>
	internal static class VJE
	{
		public static void J(IStartDataRef startData, ushort value)
		{
			startData.DoublingExcessWidthRight = value;
		}
	}
}
