using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KEE.J(gradingPoint) is gradingPoint.FabricPieceViewModel:
	/// FabricPieceBusiness.ImageCopy.cs takes the piece of a copied point and of its image, the one fabric piece member of a
	/// grading point.
	/// </summary>
	internal static class KEE
	{
		public static ITableItemFabricPieceViewModel J(ITableItemGradingPointViewModel gradingPoint)
		{
			return gradingPoint.FabricPieceViewModel;
		}
	}
}
