using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TTK.J(item, type) and TTK.WH(item, type) are item.ItemType = type: UC
	/// and Process of the racking correction item (TableItemRefRackingCorrection), as the auxiliary take-down item sets
	/// other.ItemType and this.ItemType there.
	/// </summary>
	internal static class TTK
	{
		public static void J(TableItemRefRackingCorrection item, TableItemRackingCorrectionType type)
		{
			item.ItemType = type;
		}

		public static void WH(TableItemRefRackingCorrection item, TableItemRackingCorrectionType type)
		{
			item.ItemType = type;
		}
	}
}
