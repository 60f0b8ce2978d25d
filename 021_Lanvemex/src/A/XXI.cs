namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XXI.J(text) is short.Parse(text): every getter that calls it in
	/// ValueRangesDistributor returns a short, as the readable pieces' short getters parse with
	/// short.Parse.
	/// </summary>
	internal static class XXI
	{
		public static short J(string text)
		{
			return short.Parse(text);
		}
	}
}
