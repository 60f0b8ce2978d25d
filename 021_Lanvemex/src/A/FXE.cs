using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FXE.J(dependency) is dependency.Orientation: FabricPieceBusiness.ImageCopy.cs and SingleShapeBusiness.ShapeUpdate.cs
	/// take from it whether the first, the second or both directions are linked or updated ("depending
	/// on it one, both or neither direction is updated"; the first through SetOnHorizontalAxis, the
	/// second through SetOnVerticalAxis), as the orientations run OnHorizontalAxis, OnVerticalAxis,
	/// OnBothAxis.
	/// </summary>
	internal static class FXE
	{
		public static GradingPointDependencyOrientation J(IGradingPointDependencyViewModel dependency)
		{
			return dependency.Orientation;
		}
	}
}
