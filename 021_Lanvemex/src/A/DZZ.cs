using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DZZ.J(source) is source.ElementAnchorRef. Its 5 calls (ShapeLines.Closures.cs,
	/// SingleShapeBusiness.cs) pass an IShapeElement and take an IShapeElementAnchorRef; no other member of that type
	/// fits every call's argument and result types.
	/// </summary>
	internal static class DZZ
	{
		public static IShapeElementAnchorRef J(IShapeElement source)
		{
			return source.ElementAnchorRef;
		}
	}
}
