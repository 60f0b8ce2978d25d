using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZPE.J(information) is information.SteppingsInCm: the offsets ShapeToForm stored (TPE), read back to
	/// rebuild a line's start and to find lines that received nothing.
	/// </summary>
	internal static class ZPE
	{
		public static Position<double>[] J(IRasterizeInformation information)
		{
			return information.SteppingsInCm;
		}
	}
}
