namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UXA.J(row, text) sets row.Weight = text: the yarn's rounded share of the shape's weight, or in the summary row the whole weight.
	/// </summary>
	internal static class UXA
	{
		public static void J(RCC row, string text)
		{
			row.Weight = text;
		}
	}
}
