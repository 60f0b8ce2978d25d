using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YUE.J(anchor, docking) sets anchor.DockingTypeElement: the
	/// element's docking beside the base's (RUE) in SingleShapeBusiness.cs.
	/// </summary>
	internal static class YUE
	{
		public static void J(IShapeElementAnchorRef anchor, ShapeDocking docking)
		{
			anchor.DockingTypeElement = docking;
		}
	}
}
