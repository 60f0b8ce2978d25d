using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
	/// <summary>
	/// Information about ConvertMatchingKeRowsToState results
	/// </summary>
	public class MatchingOutInfo
	{
		/// <summary>
		/// first Matched KeRow.
		/// </summary>
		public int firstMachtedKeRowIndex;

		/// <summary>
		/// Start position in Ke row where information is taken
		/// </summary>
		public int fromPosKe;

		/// <summary>
		/// Start position in tile ke row where information is taken
		/// </summary>
		public int fromPosTileKe;

		/// <summary>
		/// length of source range
		/// </summary>
		public int length;

		/// <summary>
		/// Start position in state where information is taken
		/// (starting right of first ke row needle)
		/// </summary>
		public int toPosState;

		/// <summary>
		/// Range mark copied from StateRangeMarksSrcKe if this is not Undef
		/// </summary>
		public NeedleRangeMark rangeMark;
	}

}
