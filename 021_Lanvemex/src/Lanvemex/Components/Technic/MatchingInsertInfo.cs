using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
	/// <summary>
	/// Plain data record describing where one block of matched rows is pasted into the state. All
	/// positions are indexes within the state row, and countInsert rows of the given length are
	/// written starting at toPosState.
	/// </summary>
	public class MatchingInsertInfo
	{
		/// <summary>
		/// start position within state for inserting the ke row
		/// </summary>
		public int fromPosKe;

		/// <summary>
		/// length of row to insert
		/// </summary>
		public int length;

		/// <summary>
		/// number of rows to insert
		/// </summary>
		public int countInsert;

		/// <summary>
		/// start position within state for pasting
		/// </summary>
		public int toPosState;

		/// <summary>
		/// state range mark at insert row switch position
		/// </summary>
		public NeedleRangeMark rangeMark;
	}

}
