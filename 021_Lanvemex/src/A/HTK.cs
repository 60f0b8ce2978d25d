using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HTK.J(item) and HTK.WH(item) are item.ItemType: CanCopyTo and IsEqual
	/// of the racking correction item (TableItemRefRackingCorrection), as the auxiliary take-down item compares ItemType there.
	/// </summary>
	internal static class HTK
	{
		public static TableItemRackingCorrectionType J(TableItemRefRackingCorrection item)
		{
			return item.ItemType;
		}

		public static TableItemRackingCorrectionType WH(TableItemRefRackingCorrection item)
		{
			return item.ItemType;
		}
	}
}
