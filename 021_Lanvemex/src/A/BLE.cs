using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BLE.J(business, image, reference) is business.MirrorTo(image,
	/// reference): FabricPieceBusiness.ImageCopy.cs gives a copied point of a mirror dependency "a plain one-reference link"
	/// to its reference's copy, beside OLE's two-reference link (MirrorGradingPointOnGradingPointAxis).
	/// </summary>
	internal static class BLE
	{
		public static void J(IGradingPointBusiness business, ITableItemGradingPointViewModel image, ITableItemGradingPointViewModel reference)
		{
			business.MirrorTo(image, reference);
		}
	}
}
