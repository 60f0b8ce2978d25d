using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TMU.J(table) is table.Kind. TableRefCollectionBase.SetModified
	/// "passes this table's kind on to the element's data", and Save tests it against the kinds it
	/// saves.
	/// </summary>
	internal static class TMU
	{
		public static TableKind J(TableRefCollectionBase table)
		{
			return table.Kind;
		}
	}
}
