using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QCF.J(item, x, fix, moved) is item.SetAndMoveTargetX(x, fix,
	/// moved): SingleShapeBusiness.DependentGradingPoints.cs gives a reference line the X of another line's target (tableePos.X) beside
	/// ICF's Y.
	/// </summary>
	internal static class QCF
	{
		public static void J(ITableItemRefPositionInfoBase item, double x, bool fix, bool moved)
		{
			item.SetAndMoveTargetX(x, fix, moved);
		}
	}
}
