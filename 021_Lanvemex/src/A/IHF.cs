using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IHF.J(dependency) is dependency.KindAxisGradingPoint1ViewModel:
	/// SingleShapeBusiness.DependentGradingPoints.cs takes the first of a two-point dependency's points from it and the second from LHF.
	/// </summary>
	internal static class IHF
	{
		public static ITableItemGradingPointViewModel J(IGradingPointDependencyViewModel dependency)
		{
			return dependency.KindAxisGradingPoint1ViewModel;
		}
	}
}
