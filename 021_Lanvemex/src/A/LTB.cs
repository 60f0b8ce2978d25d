using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LTB.J(row, kind, data) is row.Set(kind, data). The state
	/// data's RefreshRowNumber (StateDataBase.RedoAndClosures.cs) reads the needle data "before the row-number control is
	/// replaced and is written back afterwards"; the data it writes is the writable form YYN.J gave.
	/// </summary>
	internal static class LTB
	{
		public static void J(IRowData row, NeedleDataKind kind, INeedleDataBase data)
		{
			row.Set(kind, (INeedleDataBaseRw)data);
		}
	}
}
