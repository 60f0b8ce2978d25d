using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FTE.J(business, point) is business.GetMirroredGradingPoint(point):
	/// SingleShapeBusiness's pieces and FabricPieceBusiness.ImageCopy.cs take the mirrored partner of a point with a mirroring dependency
	/// (NHX), as FabricPieceBusiness.Duplication.cs, MeasurementBusiness and SingleShapeBusiness.StepSublinesAndCopies.cs call GetMirroredGradingPoint.
	/// </summary>
	internal static class FTE
	{
		public static ITableItemGradingPointViewModel J(IGradingPointBusiness business, ITableItemGradingPointViewModel point)
		{
			return business.GetMirroredGradingPoint(point);
		}
	}
}
