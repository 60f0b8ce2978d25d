namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IXC.J(layout) is layout.TotalWidth, the width of all the layout's columns, which the row panel GHC takes as its width (LXC).
	/// </summary>
	internal static class IXC
	{
		public static double J(IHC layout)
		{
			return layout.TotalWidth;
		}
	}
}
