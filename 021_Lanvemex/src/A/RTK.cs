namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RTK.J(item, index) and RTK.WH(item, index) are item.VciIndex = index:
	/// UC and Process of the racking correction item (TableItemRefRackingCorrection), as the auxiliary take-down item sets its
	/// index (WPFIndex) there.
	/// </summary>
	internal static class RTK
	{
		public static void J(TableItemRefRackingCorrection item, ushort? index)
		{
			item.VciIndex = index;
		}

		public static void WH(TableItemRefRackingCorrection item, ushort? index)
		{
			item.VciIndex = index;
		}
	}
}
