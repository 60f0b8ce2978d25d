using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// The shape flags test the readable pieces of the shape rasterizer call (RasterizeShape:
	/// "the needles which are marked for shortening"). Declared nowhere in the tree; written from its
	/// calls: flags shorten a row where they carry a narrowing, that is any of the shape flags
	/// encoder's narrowing fields (overlap width, stepping direction, look) set other than automatic.
	/// </summary>
	internal static class ShapeFlagsExt
	{
		public static bool IsShortenFlags(ShapeFlags flags)
		{
			return flags.GetNarrowingOverlapWidth() != 0 || flags.GetNarrowingSteppingDirection() != 0 || flags.GetNarrowingLook() != 0;
		}
	}
}
