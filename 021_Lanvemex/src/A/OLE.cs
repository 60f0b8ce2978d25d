using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OLE.J(business, image, reference, centre, horizontal) is
	/// business.MirrorGradingPointOnGradingPointAxis: FabricPieceBusiness.ImageCopy.cs gives a copied point "a two-reference link
	/// through the centre point image", the business's one member over three points and a direction.
	/// </summary>
	internal static class OLE
	{
		public static void J(IGradingPointBusiness business, ITableItemGradingPointViewModel gradingPointSource, ITableItemGradingPointViewModel gradingPointToMirror, ITableItemGradingPointViewModel gradingPointAxis, bool isMirroringHorizontal)
		{
			business.MirrorGradingPointOnGradingPointAxis(gradingPointSource, gradingPointToMirror, gradingPointAxis, isMirroringHorizontal);
		}
	}
}
