using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PEE.J(dependency) is dependency.KindPositionGradingPointViewModel:
	/// the point that FabricPieceBusiness.ImageCopy.cs and SingleShapeBusiness.ShapeUpdate.cs link or put on an axis by the dependency's orientation
	/// (FXE), one point per dependency.
	/// </summary>
	internal static class PEE
	{
		public static ITableItemGradingPointViewModel J(IGradingPointDependencyViewModel dependency)
		{
			return dependency.KindPositionGradingPointViewModel;
		}
	}
}
