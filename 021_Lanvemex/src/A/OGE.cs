using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OGE.J(item, x) is item.SetTargetWithoutMovedFlagX(x): SingleShapeBusiness.ShapeUpdate.cs, on
	/// a reset, gives a mark its X (CIR, the point's X) and a line its offset beside UGE's Y; the one
	/// two-argument X setter of the position extensions.
	/// </summary>
	internal static class OGE
	{
		public static void J(ITableItemRefPositionInfoBase item, double x)
		{
			item.SetTargetWithoutMovedFlagX(x);
		}
	}
}
