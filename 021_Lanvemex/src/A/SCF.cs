using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SCF.J(point) is point.FabricPieceViewModel: SingleShapeBusiness.DependentGradingPoints.cs compares the
	/// keys of two points' fabric pieces and measures no distance between points of different pieces.
	/// </summary>
	internal static class SCF
	{
		public static ITableItemFabricPieceViewModel J(ITableItemGradingPointViewModel point)
		{
			return point.FabricPieceViewModel;
		}
	}
}
