namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QXC.J(owner, panel) sets owner.RowPanel = panel: the row panel GHC registers with its owner UHC when it becomes its items host.
	/// </summary>
	internal static class QXC
	{
		public static void J(UHC owner, GHC panel)
		{
			owner.RowPanel = panel;
		}
	}
}
