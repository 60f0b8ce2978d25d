using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LHF.J(dependency) is dependency.KindAxisGradingPoint2ViewModel:
	/// the second point of the two-point dependency whose first IHF gives (SingleShapeBusiness.DependentGradingPoints.cs).
	/// </summary>
	internal static class LHF
	{
		public static ITableItemGradingPointViewModel J(IGradingPointDependencyViewModel dependency)
		{
			return dependency.KindAxisGradingPoint2ViewModel;
		}
	}
}
