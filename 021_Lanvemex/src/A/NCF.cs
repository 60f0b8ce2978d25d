using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NCF.J(item) is item.TargetPositionInCm: SingleShapeBusiness.cs turns it back by
	/// the piece's rotation (AWS) before the mirror step and sets it again through
	/// SetAndMoveTargetPoint (MLE), and SingleShapeBusiness.KnittingRangeConversion.cs, SingleShapeBusiness.GradingPointMoves.cs and SingleShapeBusiness.DependentGradingPoints.cs take its distances to the
	/// rotated axes (XCF, IVF), as the position extensions (PositionInfoBaseExtension) work on the
	/// item's target.
	/// </summary>
	internal static class NCF
	{
		public static Position<double> J(ITableItemRefPositionInfoBase item)
		{
			return item.TargetPositionInCm;
		}
	}
}
