using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EXS.J(item) is item.AbsolutePositionInCm: SingleShapeBusiness.GradingPointMoves.cs compares two
	/// points by their target positions (NCF) where it works from the base position and by this
	/// position otherwise, the computed one beside the target.
	/// </summary>
	internal static class EXS
	{
		public static Position<double> J(ITableItemRefPositionInfoBase item)
		{
			return item.AbsolutePositionInCm;
		}
	}
}
