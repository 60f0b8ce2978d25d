using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EXE.J(business, source, client, isHorizontal, withUpdate) is
	/// business.JoinGradingPoints(source, client, isHorizontal, withUpdate): FabricPieceBusiness.ImageCopy.cs links the image
	/// of a copied point to the image of the point it depends on, once for each direction its
	/// dependency holds, the one member of the grading point business over two points and two flags.
	/// </summary>
	internal static class EXE
	{
		public static void J(IGradingPointBusiness business, ITableItemGradingPointViewModel source, ITableItemGradingPointViewModel client, bool isHorizontal, bool withUpdate)
		{
			business.JoinGradingPoints(source, client, isHorizontal, withUpdate);
		}
	}
}
