namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WXC.J(owner) is owner.Layout, the column layout by which the row panel GHC places its cells.
	/// </summary>
	internal static class WXC
	{
		public static IHC J(UHC owner)
		{
			return owner.Layout;
		}
	}
}
