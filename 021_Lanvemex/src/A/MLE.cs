using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MLE.J(item, position, fix, moved) is
	/// item.SetAndMoveTargetPoint(position, fix, moved): SingleShapeBusiness.cs and FabricPieceBusiness.ImageCopy.cs set a line's mirrored or
	/// moved target point with the fixed and moved flags, the one position extension that takes a point
	/// and the two flags.
	/// </summary>
	internal static class MLE
	{
		public static void J(ITableItemRefPositionInfoBase item, Position<double> position, bool fix, bool moved)
		{
			item.SetAndMoveTargetPoint(position, fix, moved);
		}
	}
}
