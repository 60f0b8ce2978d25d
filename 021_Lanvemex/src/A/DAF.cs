using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DAF.J(point) is point.HasAxisDependency: SingleShapeBusiness.DependentGradingPoints.cs then walks the
	/// point's axis dependencies, whose two axis points (IHF, LHF) it takes as parallel partners.
	/// </summary>
	internal static class DAF
	{
		public static bool J(ITableItemGradingPointViewModel point)
		{
			return point.HasAxisDependency;
		}
	}
}
