namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KIC.J(row) is row.Description, the text of the yarn table's third column.
	/// </summary>
	internal static class KIC
	{
		public static string J(RCC row)
		{
			return row.Description;
		}
	}
}
