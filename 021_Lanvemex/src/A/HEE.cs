using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HEE.J(business, point) is business.IsLocationLeftHalf(point):
	/// SingleShapeBusiness.KnittingRangeConversion.cs goes to the left neighbour of an unmirrored point where it holds (goLeft), SingleShapeBusiness.GradingPointMoves.cs
	/// orders two line points of equal height by it, SingleShapeBusiness.ShapeUpdate.cs keeps a grouping's candidate on the other
	/// half, FabricPieceBusiness.ImageCopy.cs mirrors a piece's left-half points; of the business's bool members over a point,
	/// the one that fits line points (IsShapeMark would never hold for the line points of SingleShapeBusiness.GradingPointMoves.cs).
	/// </summary>
	internal static class HEE
	{
		public static bool J(IGradingPointBusiness business, ITableItemGradingPointViewModel point)
		{
			return business.IsLocationLeftHalf(point);
		}
	}
}
