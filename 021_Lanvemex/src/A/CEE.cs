using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CEE.J(business, point) is business.GetMirroredGradingPoint(point): FabricPieceBusiness.ImageCopy.cs copies the
	/// dependencies of a mirrored point's "counterpart returned by CEE" onto its image, the business's one
	/// member that gives a point's counterpart.
	/// </summary>
	internal static class CEE
	{
		public static ITableItemGradingPointViewModel J(IGradingPointBusiness business, ITableItemGradingPointViewModel gradingPoint)
		{
			return business.GetMirroredGradingPoint(gradingPoint);
		}
	}
}
