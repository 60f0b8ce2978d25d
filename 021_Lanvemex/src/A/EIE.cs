using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EIE.J(ref pair) is pair.Value: FabricPieceBusiness.ImageCopy.cs takes the piece of the first image point of its
	/// source-to-image map from it, after FIE (pair.Key) gave the source's.
	/// </summary>
	internal static class EIE
	{
		public static ITableItemGradingPointViewModel J(ref KeyValuePair<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> pair)
		{
			return pair.Value;
		}
	}
}
