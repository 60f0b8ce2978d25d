using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XNS.J(anchor) is anchor.PositionElementY. SingleShapeBusiness.ShapeUpdate.cs starts the
	/// running offset it later sets as a line's Y (UGE) from it; NNS is the X.
	/// </summary>
	internal static class XNS
	{
		public static double J(IShapeElementAnchorViewModel anchor)
		{
			return anchor.PositionElementY;
		}
	}
}
