namespace A
{
	/// <summary>
	/// The constant pool of the printing part: SJC.J(offset) reads an integer and SJC.cbl(offset) a
	/// double at a byte offset of the hidden constant table, as the library's CUJ does; the calls
	/// cast its integers to enums, bytes and counts (<c>(UriKind)SJC.J(2988)</c> in
	/// PrintSetupControl) and use its doubles as widths and heights (<c>SJC.cbl(872)</c>, the row
	/// height of the stitch density table).
	/// </summary>
	internal static class SJC
	{
		public static int J(int offset)
		{
			return CUJ.J(offset);
		}

		public static double cbl(int offset)
		{
			return CUJ.acqt(offset);
		}
	}
}
