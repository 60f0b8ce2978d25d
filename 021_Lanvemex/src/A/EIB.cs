using Lanvemex.Components.Data;
using Lanvemex.Vision.CommandData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EIB.J(data) is data.Key. The MA control data's equality,
	/// Vision/CommandData/ControlDataMa.cs, compares EIB.J(...).Key beside the instruction (FIB.J).
	/// </summary>
	internal static class EIB
	{
		public static FKey16 J(ControlDataMa data)
		{
			return data.Key;
		}
	}
}
