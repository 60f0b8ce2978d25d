using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QMK.J(owner) is owner.SetModified(): the auxiliary take-down node (TableItemRefNodeTakeDownAuxiliary)
	/// notifies its owning table item of each change with it ("the owner is notified before listeners run").
	/// </summary>
	internal static class QMK
	{
		public static void J(IModifyEnqueue owner)
		{
			owner.SetModified();
		}
	}
}
