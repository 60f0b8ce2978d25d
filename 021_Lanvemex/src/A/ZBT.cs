using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZBT.J(element) is element.MirrorType: SingleShapeBusiness.KnittingRangeConversion.cs, SingleShapeBusiness.GradingPointMoves.cs and
	/// SingleShapeBusiness.ShapeUpdate.cs test it against 0 (NotMirrored) for shared points and the line offsets of a mirrored
	/// element, and SingleShapeBusiness.DependentGradingPoints.cs against the centre edge, whose lines lie on the element's vertical axis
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
