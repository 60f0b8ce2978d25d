using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RUE.J(anchor, docking) sets anchor.DockingTypeBase: SingleShapeBusiness.cs sets
	/// the base docking right after the base and element line keys (PZZ, JZZ), and the element's
	/// through YUE.
	/// </summary>
	internal static class RUE
	{
		public static void J(IShapeElementAnchorRef anchor, ShapeDocking docking)
		{
			anchor.DockingTypeBase = docking;
		}
	}
}
