using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VDE.J(element, bytes, isFixed) is element.SetThumbnail(bytes, isFixed): ShapeToForm "stores the result on
	/// the given shape element".
	/// </summary>
	internal static class VDE
	{
		public static void J(IShapeElement element, byte[] thumbnail, bool isFixed)
		{
			element.SetThumbnail(thumbnail, isFixed);
		}
	}
}
