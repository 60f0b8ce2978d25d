using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VAF.J(point) is point.HasMirroringDependency: SingleShapeBusiness.DependentGradingPoints.cs then
	/// walks the point's mirror dependencies, whose mirrored and axis points (GXE, MXE) it takes; the
	/// first of the point's three dependency flags, by the kind of dependency each block reads.
	/// </summary>
	internal static class VAF
	{
		public static bool J(ITableItemGradingPointViewModel point)
		{
			return point.HasMirroringDependency;
		}
	}
}
