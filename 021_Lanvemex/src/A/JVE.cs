using System.Collections.ObjectModel;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JVE.J(shapeData) is shapeData.Items, the shape's size items
	/// (IRepository<IShapeSizeItemViewModel>). GradingPropertiesBusiness.cs walks every size item with it, ShapeToForm.cs every
	/// size's single shapes.
	/// </summary>
	internal static class JVE
	{
		public static ReadOnlyObservableCollection<IShapeSizeItemViewModel> J(IShapeDataViewModel shapeData)
		{
			return shapeData.Items;
		}
	}
}
