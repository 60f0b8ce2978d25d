namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LEN.WH(owner) is owner.CurrentStatus: SearchAndReplace reads its search
	/// status (constraints, row range, cache) through it at every step.
	/// </summary>
	internal static class LEN
	{
		public static PPV WH(SearchAndReplace owner)
		{
			return owner.CurrentStatus;
		}
	}
}
