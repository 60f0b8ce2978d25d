using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SBT.J(singleShape) is singleShape.ShapeElementViewModelCollection:
	/// SingleShapeBusiness.ShapeUpdate.cs enumerates it as IShapeElementViewModel (FBT) and SingleShapeBusiness.cs takes an element of it by
	/// index (XWS).
	/// </summary>
	internal static class SBT
	{
		public static ReadOnlyObservableCollection<IShapeElementViewModel> J(ISingleShapeViewModel singleShape)
		{
			return singleShape.ShapeElementViewModelCollection;
		}
	}
}
