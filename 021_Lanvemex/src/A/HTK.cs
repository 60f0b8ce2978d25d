using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HTK.J(item) and HTK.WH(item) are item.ItemType: CanCopyTo and IsEqual
	/// of the racking correction item (QAD), as the auxiliary take-down item compares ItemType there.
	/// </summary>
	internal static class HTK
	{
		public static TableItemRackingCorrectionType J(QAD item)
		{
			return item.ItemType;
		}

		public static TableItemRackingCorrectionType WH(QAD item)
		{
			return item.ItemType;
		}
	}
}
