using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NHX.J(point) is point.HasMirroringDependency: SingleShapeBusiness's pieces and
	/// FabricPieceBusiness.ImageCopy.cs take a point's mirrored partner (FTE) only where it holds, and compare the partner with
	/// the other point.
	/// </summary>
	internal static class NHX
	{
		public static bool J(ITableItemGradingPointViewModel point)
		{
			return point.HasMirroringDependency;
		}
	}
}
