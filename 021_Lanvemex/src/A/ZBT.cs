using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZBT.J(element) is element.MirrorType: CFV.KnittingRangeConversion.cs, CFV.GradingPointMoves.cs and
	/// CFV.ShapeUpdate.cs test it against 0 (NotMirrored) for shared points and the line offsets of a mirrored
	/// element, and CFV.DependentGradingPoints.cs against the centre edge, whose lines lie on the element's vertical axis
	/// (ANS: SetOnVerticalAxis), which is MirrorOnVerticalAxis; the element's one member that every
	/// call's comparison fits.
	/// </summary>
	internal static class ZBT
	{
		public static ShapeMirrorType J(IShapeElementViewModel element)
		{
			return element.MirrorType;
		}
	}
}
