using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YIE.J(sourceToImage) is sourceToImage.Values: FabricPieceBusiness.ImageCopy.cs looks, where an end point of a
	/// dimensioning has no direct image, for a matching point in "the image list".
	/// </summary>
	internal static class YIE
	{
		public static IEnumerable<ITableItemGradingPointViewModel> J(Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> sourceToImage)
		{
			return sourceToImage.Values;
		}
	}
}
