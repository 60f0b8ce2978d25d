namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MRC.J(column) is column.Width, the width that the row panel GHC gives the column's cell.
	/// </summary>
	internal static class MRC
	{
		public static double J(OHC column)
		{
			return column.Width;
		}
	}
}
