using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RNS.J(curve, stitches) sets curve.BindOffWidthInStitches: the
	/// stitch count SingleShapeBusiness.ShapeUpdate.cs derives from the sub line where the width is fixed in stitches (TNS).
	/// </summary>
	internal static class RNS
	{
		public static void J(ICurveParameterRefViewModel curve, int stitches)
		{
			curve.BindOffWidthInStitches = stitches;
		}
	}
}
