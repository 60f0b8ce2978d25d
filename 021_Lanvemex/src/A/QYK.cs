namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QYK.J(table) is table.SetModified(): a table item "calls the owner
	/// only while the item is attached" after a change of one of its values, as the readable table item
	/// base (Vision/FJD.cs) tells its table of a change with _table?.SetModified().
	/// </summary>
	internal static class QYK
	{
		public static void J(TableRefCollectionBase table)
		{
			table.SetModified();
		}
	}
}
