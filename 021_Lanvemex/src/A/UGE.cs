using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UGE.J(item, y) is item.SetTargetWithoutMovedFlagY(y): the Y
	/// partner of OGE in SingleShapeBusiness.ShapeUpdate.cs (a mark's Y from WIR, the point's Y).
	/// </summary>
	internal static class UGE
	{
		public static void J(ITableItemRefPositionInfoBase item, double y)
		{
			item.SetTargetWithoutMovedFlagY(y);
		}
	}
}
