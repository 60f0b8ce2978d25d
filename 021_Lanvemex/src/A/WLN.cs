namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WLN.J(owner) is owner.Cache: SearchAndReplace reads and stores its cached hit
	/// matrices and counts in it and clears it.
	/// </summary>
	internal static class WLN
	{
		public static APV J(PPV owner)
		{
			return owner.Cache;
		}
	}
}
