using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WIE.J(business, point) is
	/// business.CanLocalMirrorringBeRemoved(point): FabricPieceBusiness.ImageCopy.cs links a copied point to its reference
	/// only where it is "not already linked", the business's one bool over a point that tells whether
	/// it holds a mirroring.
	/// </summary>
	internal static class WIE
	{
		public static bool J(IGradingPointBusiness business, ITableItemGradingPointViewModel point)
		{
			return business.CanLocalMirrorringBeRemoved(point);
		}
	}
}
