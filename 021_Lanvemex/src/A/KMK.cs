using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KMK.J(ref instruction) is instruction.GetValueOrDefault(). The auxiliary
	/// take-down node (TableItemRefNodeTakeDownAuxiliary) compares it, and MMK.J (HasValue), for the current and the new open instruction: "a
	/// change counts only when the has-value flag or the value differs".
	/// </summary>
	internal static class KMK
	{
		public static TakeDownAuxiliaryOpenInstruction J(ref TakeDownAuxiliaryOpenInstruction? instruction)
		{
			return instruction.GetValueOrDefault();
		}
	}
}
