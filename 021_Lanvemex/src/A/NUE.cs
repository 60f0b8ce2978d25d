using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NUE.J(item) is item.InitBasePosition(): SingleShapeBusiness.ShapeUpdate.cs, resetting
	/// positions, clears each line's and mark's flags and targets before it sets the mark's new X and Y
	/// (OGE, UGE).
	/// </summary>
	internal static class NUE
	{
		public static void J(ITableItemRefPositionInfoBase item)
		{
			item.InitBasePosition();
		}
	}
}
