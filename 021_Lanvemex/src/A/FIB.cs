using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Vision.CommandData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FIB.J(data) is data.MaInstruction. The MA control data's
	/// equality, Vision/CommandData/ControlDataMa.cs, compares it beside the key (EIB.J).
	/// </summary>
	internal static class FIB
	{
		public static IControlDataEnums.MA J(ControlDataMa data)
		{
			return data.MaInstruction;
		}
	}
}
