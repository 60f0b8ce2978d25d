using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VNS.J(item, rotationAngle, fix, moved) is
	/// item.SetOnHorizontalAxis(rotationAngle, fix, moved): the partner of ANS (SetOnVerticalAxis) in
	/// SingleShapeBusiness.ShapeUpdate.cs and SingleShapeBusiness.DependentGradingPoints.cs, where a centre line with no partner goes on both axes.
	/// </summary>
	internal static class VNS
	{
		public static void J(ITableItemRefPositionInfoBase item, int rotationAngle, bool fix, bool moved)
		{
			item.SetOnHorizontalAxis(rotationAngle, fix, moved);
		}
	}
}
