using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TPE.J(information, value) is information.SteppingsInCm = value: ShapeToForm sets a reference line's offsets (the one Position<double>[] it holds).
	/// </summary>
	internal static class TPE
	{
		public static void J(IRasterizeInformation information, Position<double>[] value)
		{
			information.SteppingsInCm = value;
		}
	}
}
