using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FWX.J(singleShape) is
	/// singleShape.FreeTableItemShapeMarkCollection: SingleShapeBusiness.ShapeUpdate.cs enumerates it as
	/// ITableItemShapeMarkViewModel (EWX) after the lines of the shape elements.
	/// </summary>
	internal static class FWX
	{
		public static ReadOnlyObservableCollection<ITableItemShapeMarkViewModel> J(ISingleShapeViewModel singleShape)
		{
			return singleShape.FreeTableItemShapeMarkCollection;
		}
	}
}
