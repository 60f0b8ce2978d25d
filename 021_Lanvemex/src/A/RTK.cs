namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RTK.J(item, index) and RTK.WH(item, index) are item.VciIndex = index:
	/// UC and Process of the racking correction item (QAD), as the auxiliary take-down item sets its
	/// index (WPFIndex) there.
	/// </summary>
	internal static class RTK
	{
		public static void J(QAD item, ushort? index)
		{
			item.VciIndex = index;
		}

		public static void WH(QAD item, ushort? index)
		{
			item.VciIndex = index;
		}
	}
}
