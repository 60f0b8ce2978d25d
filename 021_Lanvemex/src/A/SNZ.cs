using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SNZ.J(source) is source.ShapeElementType. Its 7 calls (SingleShapeBusiness.cs,
	/// RasterizeShapeElement.Steppings.cs, RasterizeShapeElement.cs, ...) pass an IShapeElement and take a ShapeElementType; no other member of
	/// that type fits every call's argument and result types.
	/// </summary>
	internal static class SNZ
	{
		public static ShapeElementType J(IShapeElement source)
		{
			return source.ShapeElementType;
		}
	}
}
