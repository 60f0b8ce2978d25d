namespace A
{
	/// <summary>
	/// The base of the print table pages (the stitch density engine's StitchDensityTablePage), which
	/// PrintingManager's extra pages hold as their left, right and bottom tables. Declared nowhere;
	/// PrintingManager reads the rows a page uses to see whether a knitting range table still fits
	/// below them.
	/// </summary>
	internal abstract class TablePageBase
	{
		public abstract int RowCount { get; }
	}
}
