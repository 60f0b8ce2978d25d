namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LIC.J(row) is row.Weight, the text of the yarn table's eighth column (set by UXA).
	/// </summary>
	internal static class LIC
	{
		public static string J(RCC row)
		{
			return row.Weight;
		}
	}
}
