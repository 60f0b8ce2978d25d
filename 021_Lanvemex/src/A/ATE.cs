using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ATE.J(fabricPiece) is fabricPiece.GetGradingPoints(): its calls
	/// enumerate, list or search the grading points (ITableItemGradingPointViewModel) of the single
	/// shape's fabric piece (OBT).
	/// </summary>
	internal static class ATE
	{
		public static IEnumerable<ITableItemGradingPointViewModel> J(ITableItemFabricPieceViewModel fabricPiece)
		{
			return fabricPiece.GetGradingPoints();
		}
	}
}
