namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SSN.J(owner) is owner.SelectionHandler: CPV resets and moves its
	/// hit navigator through it.
	/// </summary>
	internal static class SSN
	{
		public static JPV J(CPV owner)
		{
			return owner.SelectionHandler;
		}
	}
}
