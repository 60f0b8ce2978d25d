using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IWS.J(source, value) is source.ShapeElementType = value. Its call
	/// (SingleShapeBusiness.cs) passes an IShapeElement; no other member of that type fits every call's argument and
	/// result types.
	/// </summary>
	internal static class IWS
	{
		public static void J(IShapeElement source, ShapeElementType value)
		{
			source.ShapeElementType = value;
		}
	}
}
