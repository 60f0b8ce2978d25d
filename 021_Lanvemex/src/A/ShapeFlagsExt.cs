using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// The shape flags test the readable pieces of the shape rasterizer call (RasterizeShape: "the
	/// needles which are marked for shortening"). Flags shorten a row where they carry a narrowing,
	/// that is any of the shape flags encoder's narrowing fields (overlap width, stepping direction,
	/// look) set other than automatic.
	/// </summary>
	internal static class ShapeFlagsExt
	{
		public static bool IsShortenFlags(ShapeFlags flags)
		{
			return flags.GetNarrowingOverlapWidth() != 0 || flags.GetNarrowingSteppingDirection() != 0 || flags.GetNarrowingLook() != 0;
		}

		// A crasher element's marks (ShapeElementRasterizer), on the encoder's single bits, none of
		// which is free: its left key and right key are the docking left and right bits, its fill on
		// an edge outside or inside the base element the separation and shape separation bits.
		public static ShapeFlags WithCrasherStart(this ShapeFlags flags, bool set) { return flags.SetDockingLeft(set); }

		public static ShapeFlags WithCrasherEnd(this ShapeFlags flags, bool set) { return flags.SetDockingRight(set); }

		public static ShapeFlags WithExternalEdge(this ShapeFlags flags, bool set) { return flags.SetSeparation(set); }

		public static ShapeFlags WithInternalEdge(this ShapeFlags flags, bool set) { return flags.SetShapeSeparation(set); }

		// RasterizeShape's marks: a needle marked for shortening carries a narrowing overlap (two
		// where the shortening alternates), so that IsShortenFlags finds it; a fade-out needle its
		// direction as the widening stepping direction.
		public static ShapeFlags AssignForShortening(this ShapeFlags flags, bool alternating)
		{
			return flags.SetNarrowingOverlapWidth(alternating ? ShapeOverlapWidthNarrowing.Two : ShapeOverlapWidthNarrowing.One);
		}

		public static ShapeFlags AssignForFadeOut(this ShapeFlags flags, ShapeSteppingDirection direction) { return flags.SetWideningSteppingDirection(direction); }
	}
}
