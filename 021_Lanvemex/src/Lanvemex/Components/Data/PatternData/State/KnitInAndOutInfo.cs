/*
 * Mutable struct with public fields linking a color key, a column and a color-parameter table
 * entry; the two direction flags are set independently.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.State
{
	public struct KnitInAndOutInfo
	{
		public Key16 ColorKey;

		public ushort Column;

		public Lanvemex.Components.Data.PatternData.Tables.ITableItemColorParameter CPTableEntry;

		public bool ValidWhenCarriageDirectionIsLeft;

		public bool ValidWhenCarriageDirectionIsRight;

		/// <summary>
		/// Shows only ColorKey and Column, in the form "key - column".
		/// </summary>
		public override string ToString()
		{
			return global::System.String.Format("{0} - {1}", ColorKey, Column);
		}
	}
}
