using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VPS.J(shape, value) sets
	/// shape.OffsetStitchesForStartInGradingView: SingleShapeBusiness.DirectionAndLineErrors.cs resets the shape's start height and then
	/// sets it from the turning or edge lines (XAZ); the single shape's one settable int.
	/// </summary>
	internal static class VPS
	{
		public static void J(ISingleShapeViewModel shape, int value)
		{
			shape.OffsetStitchesForStartInGradingView = value;
		}
	}
}
