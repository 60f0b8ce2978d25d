using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OBT.J(source) is source.FabricPieceViewModel. Its 24 calls
	/// (SingleShapeBusiness.DependentGradingPoints.cs, SingleShapeBusiness.DirectionAndLineErrors.cs, SingleShapeBusiness.KnittingRangeConversion.cs, ...) pass an ISingleShapeViewModel and take an
	/// ITableItemFabricPieceViewModel; no other member of that type fits every call's argument and
	/// result types.
	/// </summary>
	internal static class OBT
	{
		public static ITableItemFabricPieceViewModel J(ISingleShapeViewModel source)
		{
			return source.FabricPieceViewModel;
		}
	}
}
