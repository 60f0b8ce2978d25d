using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MUE.J(singleShape, type) is
	/// singleShape.CreateAdditionalShapeElement(type): SingleShapeBusiness.cs creates an element of the given kind with
	/// it where AZZ (CreateBaseShapeElement) serves the base kind.
	/// </summary>
	internal static class MUE
	{
		public static IShapeElement J(ISingleShape singleShape, ShapeElementType type)
		{
			return singleShape.CreateAdditionalShapeElement(type);
		}
	}
}
