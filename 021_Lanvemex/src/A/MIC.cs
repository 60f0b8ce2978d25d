namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MIC.J(row) is row.Quality, the text of the yarn table's fourth column.
	/// </summary>
	internal static class MIC
	{
		public static string J(RCC row)
		{
			return row.Quality;
		}
	}
}
