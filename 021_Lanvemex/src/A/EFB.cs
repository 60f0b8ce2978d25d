using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EFB.J(row, position) is row[position], the needle data row's
	/// indexer (NeedleData&lt;Key16&gt;), whose key the colour index rows' IsEmptyAt "reads again" for
	/// each test, as the row's own IsEmptyAt reads this[position].
	/// </summary>
	internal static class EFB
	{
		public static Key16 J(NeedleData<Key16> row, int position)
		{
			return row[position];
		}
	}
}
