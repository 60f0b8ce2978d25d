using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RWS.J(singleShape, element) is
	/// singleShape.RemoveAdditionalShapeElement(element): SingleShapeBusiness.cs calls it where "the element itself is
	/// removed after its points have been handled".
	/// </summary>
	internal static class RWS
	{
		public static void J(ISingleShape singleShape, IShapeElement element)
		{
			singleShape.RemoveAdditionalShapeElement(element);
		}
	}
}
