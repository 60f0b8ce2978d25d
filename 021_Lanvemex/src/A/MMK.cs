using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MMK.J(ref instruction) is instruction.HasValue: the auxiliary take-down
	/// node (TableItemRefNodeTakeDownAuxiliary) writes its open instruction only where it is set ("optional values are written only when set").
	/// </summary>
	internal static class MMK
	{
		public static bool J(ref TakeDownAuxiliaryOpenInstruction? instruction)
		{
			return instruction.HasValue;
		}
	}
}
