using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SUX.J(row, kind) is row.GetOrDefault(kind): SearchAndReplace reads a row's
	/// needle data of one kind with it, to make it writable (YYN.J) or to take its internal buffer.
	/// </summary>
	internal static class SUX
	{
		public static INeedleDataBase J(IRowData row, NeedleDataKind kind)
		{
			return row.GetOrDefault(kind);
		}
	}
}
