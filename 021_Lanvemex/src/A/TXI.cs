namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TXI.J(text) is byte.Parse(text): the ValueRangesDistributor getters
	/// that call it return a byte (the Cd limits), as the readable pieces' byte getters parse.
	/// </summary>
	internal static class TXI
	{
		public static byte J(string text)
		{
			return byte.Parse(text);
		}
	}
}
