namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JMN.J(owner) is owner.SearchRowIndexFrom: SearchAndReplace starts its row
	/// loops of the working range there.
	/// </summary>
	internal static class JMN
	{
		public static int J(PPV owner)
		{
			return owner.SearchRowIndexFrom;
		}
	}
}
