using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DXK.J(property) is new EventArgs<TableItemRefRackingCorrectionProperties>(property):
	/// the racking correction item (TableItemRefRackingCorrection) raises its TableItemChanged with it, as the auxiliary take-down
	/// item raises new EventArgs<TableItemRefTakeDownAuxiliaryProperties>(argument).
	/// </summary>
	internal static class DXK
	{
		public static System.EventArgs<TableItemRefRackingCorrectionProperties> J(TableItemRefRackingCorrectionProperties property)
		{
			return new System.EventArgs<TableItemRefRackingCorrectionProperties>(property);
		}
	}
}
