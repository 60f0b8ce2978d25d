using Lanvemex.Components.Data;
using Lanvemex.Vision.CommandData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZIB.J(data, key) is data.Key = key. The MA control data's
	/// constructor, Vision/CommandData/ControlDataMa.cs, applies the key it is given after setting
	/// the instruction ("the key applied there is paired with Main").
	/// </summary>
	internal static class ZIB
	{
		public static void J(ControlDataMa data, FKey16 key)
		{
			data.Key = key;
		}
	}
}
