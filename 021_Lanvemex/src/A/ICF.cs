using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ICF.J(item, y, fix, moved) is item.SetAndMoveTargetY(y, fix,
	/// moved): SingleShapeBusiness.DependentGradingPoints.cs gives a reference line the Y of another line's target (tableePos.Y) beside
	/// QCF's X.
	/// </summary>
	internal static class ICF
	{
		public static void J(ITableItemRefPositionInfoBase item, double y, bool fix, bool moved)
		{
			item.SetAndMoveTargetY(y, fix, moved);
		}
	}
}
