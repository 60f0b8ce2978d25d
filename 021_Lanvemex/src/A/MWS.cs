using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MWS.J(source, value) is source.StartHeightSteppingCalculation =
	/// value. Its call (SingleShapeBusiness.cs) passes an IShapeElement; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class MWS
	{
		public static void J(IShapeElement source, ShapeElementReferencePosition value)
		{
			source.StartHeightSteppingCalculation = value;
		}
	}
}
