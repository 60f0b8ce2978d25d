using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JHX.J(shapeElement) is shapeElement.ShapeElementAnchorViewModel.
	/// SingleShapeBusiness.ShapeUpdate.cs starts a mirrored element's running line offsets from it (NNS its X, XNS its Y),
	/// the element's one member that holds a position pair.
	/// </summary>
	internal static class JHX
	{
		public static IShapeElementAnchorViewModel J(IShapeElementViewModel shapeElement)
		{
			return shapeElement.ShapeElementAnchorViewModel;
		}
	}
}
