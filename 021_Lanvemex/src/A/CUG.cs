using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CUG.J(item, value) and CUG.WH(item, value) are item.MultiStepState =
	/// value: the shape line item sets its multi-step flag through it when its main line type changes and
	/// replays the IsMultiStep step with it (A/UYD.cs), and UC copies the flag with CUG.WH.
	/// </summary>
	internal static class CUG
	{
		public static void J(UYD item, bool value)
		{
			item.MultiStepState = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.MultiStepState = value;
		}
	}
}
