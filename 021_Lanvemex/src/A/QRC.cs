namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QRC.WH(layout) is layout.FrozenColumnCount, the leading columns that the row panel GHC does not scroll or clip.
	/// </summary>
	internal static class QRC
	{
		public static int WH(IHC layout)
		{
			return layout.FrozenColumnCount;
		}
	}
}
