using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YPE.J(information, value) is information.EndPosInStitches = value: ShapeToForm sets a reference line's hook position (the one Position<int> it holds).
	/// </summary>
	internal static class YPE
	{
		public static void J(IRasterizeInformation information, Position<int> value)
		{
			information.EndPosInStitches = value;
		}
	}
}
