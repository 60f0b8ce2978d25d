using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PYS.J(startData, value) sets startData.Rs1: SingleShapeBusiness.DirectionAndLineErrors.cs stores the
	/// start's height in stitches (SingleShapeBusiness's J over the base shape element), the value the stepping info
	/// shows as RS1 beside the start's size; the start's one settable count left.
	/// </summary>
	internal static class PYS
	{
		public static void J(IStartDataRef startData, ushort value)
		{
			startData.Rs1 = value;
		}
	}
}
