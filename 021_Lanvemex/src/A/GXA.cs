namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GXA.J(row, text) sets row.Percentage = text: the yarn's percentage, or in the summary row the whole (100).
	/// </summary>
	internal static class GXA
	{
		public static void J(RCC row, string text)
		{
			row.Percentage = text;
		}
	}
}
