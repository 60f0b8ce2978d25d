using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LUE.J(element, rotation) is element.AnchorRotationAngle = rotation:
	/// SingleShapeBusiness.cs sets it, beside the element's own rotation (SUE), only on the additional and copied
	/// elements, which it then anchors on a line of the shape; the base element has no anchor.
	/// </summary>
	internal static class LUE
	{
		public static void J(IShapeElement element, int rotation)
		{
			element.AnchorRotationAngle = rotation;
		}
	}
}
