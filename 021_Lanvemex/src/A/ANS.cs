using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ANS.J(item, rotationAngle, fix, moved) is
	/// item.SetOnVerticalAxis(rotationAngle, fix, moved): SingleShapeBusiness.DependentGradingPoints.cs puts a centre-edge line (an element
	/// mirrored on its vertical axis, ZBT) on it, and SingleShapeBusiness.ShapeUpdate.cs calls it for a dependency's second
	/// direction where VNS serves the first (the dependency orientations run horizontal axis, vertical
	/// axis, both).
	/// </summary>
	internal static class ANS
	{
		public static void J(ITableItemRefPositionInfoBase item, int rotationAngle, bool fix, bool moved)
		{
			item.SetOnVerticalAxis(rotationAngle, fix, moved);
		}
	}
}
