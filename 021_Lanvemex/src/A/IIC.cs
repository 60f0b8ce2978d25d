namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IIC.J(row) is row.Percentage, the text of the yarn table's seventh column (set by GXA).
	/// </summary>
	internal static class IIC
	{
		public static string J(RCC row)
		{
			return row.Percentage;
		}
	}
}
