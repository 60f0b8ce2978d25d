namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SSN.J(owner) is owner.SelectionHandler: SearchAndReplace resets and moves its
	/// hit navigator through it.
	/// </summary>
	internal static class SSN
	{
		public static JPV J(SearchAndReplace owner)
		{
			return owner.SelectionHandler;
		}
	}
}
