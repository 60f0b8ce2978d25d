using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// The base of the print table pages (the stitch density engine's StitchDensityTablePage), which
	/// PrintingManager's extra pages hold as their left, right and bottom tables. PrintingManager
	/// reads the rows a page uses to see whether a knitting range table still fits below them.
	/// </summary>
	internal abstract class TablePageBase
	{
		public abstract int RowCount { get; }

		/// <summary>
		/// The rows of a table split into pages: a page closes when its rows reach the given count,
		/// as the stitch density engine splits its entries.
		/// </summary>
		internal static IEnumerable<List<T>> SplitIntoPages<T>(IEnumerable<T> items, double rowsPerPage)
		{
			List<T> rows = new List<T>();
			foreach (T item in items)
			{
				rows.Add(item);
				if (rows.Count >= rowsPerPage)
				{
					yield return rows;
					rows = new List<T>();
				}
			}
			if (rows.Count > 0)
				yield return rows;
		}
	}
}
