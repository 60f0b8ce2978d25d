using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GWX.J(shapeElement) is shapeElement.IsIncreasing. SingleShapeBusiness.ShapeUpdate.cs hands
	/// it to AXV.J as the flag that turns a line's offset the other way, the element's one bool
	/// over its direction.
	/// </summary>
	internal static class GWX
	{
		public static bool J(IShapeElementViewModel shapeElement)
		{
			return shapeElement.IsIncreasing;
		}
	}
}
