using System.Collections.ObjectModel;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NJF.J(sizeItem) is sizeItem.SingleShapeCollection. GradingPropertiesBusiness.cs and
	/// ShapeToForm.cs walk the single shapes of each size item with it; the size item's one collection of
	/// single shapes.
	/// </summary>
	internal static class NJF
	{
		public static ReadOnlyObservableCollection<ISingleShapeViewModel> J(IShapeSizeItemViewModel sizeItem)
		{
			return sizeItem.SingleShapeCollection;
		}
	}
}
