using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MXS.J(point) is point.HasPositionDependency: SingleShapeBusiness.DependentGradingPoints.cs and
	/// SingleShapeBusiness.ShapeUpdate.cs then walk the point's position dependencies, whose position point (PEE) they follow.
	/// </summary>
	internal static class MXS
	{
		public static bool J(ITableItemGradingPointViewModel point)
		{
			return point.HasPositionDependency;
		}
	}
}
