using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FIE.J(ref pair) is pair.Key: FabricPieceBusiness.ImageCopy.cs takes the piece of the first source point of its
	/// source-to-image map from it, and the piece of its image from EIE (pair.Value).
	/// </summary>
	internal static class FIE
	{
		public static ITableItemGradingPointViewModel J(ref KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> pair)
		{
			return pair.Key;
		}
	}
}
