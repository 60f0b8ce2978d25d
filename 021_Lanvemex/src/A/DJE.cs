using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DJE.J(startData, value) sets startData.DoublingExcessWidthLeft: SingleShapeBusiness.DirectionAndLineErrors.cs
	/// writes the left half of the start geometry's net width in stitches (the stepping info sums the
	/// start lines' widths per half; the start controls of the grading mode link both sides to one
	/// value, as SingleShapeBusiness.DirectionAndLineErrors.cs splits the sum evenly).
	/// </summary>
	internal static class DJE
	{
		public static void J(IStartDataRef startData, ushort value)
		{
			startData.DoublingExcessWidthLeft = value;
		}
	}
}
