using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DNS.J(item) is item.PostResetForUpdateCalculation(): SingleShapeBusiness.ShapeUpdate.cs,
	/// when neither resetting nor refreshing (the closing pass after the update), clears each line's
	/// and mark's moved flags.
	/// </summary>
	internal static class DNS
	{
		public static void J(ITableItemRefPositionInfoBase item)
		{
			item.PostResetForUpdateCalculation();
		}
	}
}
