using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NNS.J(anchor) is anchor.PositionElementX. SingleShapeBusiness.ShapeUpdate.cs starts the
	/// running offset it later sets as a line's X (OGE) from it; XNS is the Y.
	/// </summary>
	internal static class NNS
	{
		public static double J(IShapeElementAnchorViewModel anchor)
		{
			return anchor.PositionElementX;
		}
	}
}
